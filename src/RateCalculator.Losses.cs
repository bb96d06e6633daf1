/*
 * Computes failure rates for several loss models. Each one reads coded parameters, maps them to
 * multipliers through lookup chains and combines them into a rate. Each Calculate method first
 * copies matching entries of the usage and part parameter arrays into static fields of
 * RateCalculator. It then derives its factors from those fields, fills the caller's factors array
 * by factor id, writes the result through the failureRate reference and returns 1. Each Validate
 * method reads the same ids as one Calculate method into the same fields, and returns 0 with a
 * message when a value is out of range or 1 otherwise. Because the fields are static and are
 * written only when an id is present, a value left out of one call keeps whatever an earlier call
 * stored.
 */
using System;

internal partial class RateCalculator
{
    /// <summary>
    /// Maps the static Environment code to a multiplier through an if-else chain, and any code not
    /// listed gets the starting value 1.0. For example, Environment 242 gives 13.0 and 235 gives
    /// 500.0. The chain reads only the Environment field, so it gives a useful result only after a
    /// parameter loop has set that field.
    /// </summary>
    private static double EnvironmentFactorOne()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 2.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 7.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 13.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 8.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 16.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 28.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 19.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.5;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 10.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 27.0;
        }
        else if (RateCalculator.Environment == 235)
        {
            result = 500.0;
        }
        return result;
    }
    /// <summary>
    /// Thermal loss model: failureRate = Quantity × Scale × baseRate × temperatureFactor ×
    /// qualityFactor × environmentFactor. The usage loop sets Temperature, Grade (id 84),
    /// Environment, Quantity and TemperatureOffset, and the part loop sets MaterialCode (id 164).
    /// Every later step reads those fields rather than the arrays. The method always returns 1, and
    /// an unlisted material or grade code shows up only as a failureRate of 0.
    /// </summary>
    private static int CalculateThermalLoss(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double temperatureFactor = 0.0;
        double environmentFactor = 0.0;
        double qualityFactor = 0.0;
        i = 0;
        // Each usage entry is checked against the ids in turn, and when an id appears twice the
        // last match wins. A count of zero leaves every field at its previous value. The count,
        // not the array length, bounds the loop, so both usage arrays must hold at least
        // usageParameterCount entries.
        while (i < usageParameterCount)
        {
            if (usageParameterIds[i] == 5)
            {
                // Ids 5 and 82 read the Weight member of the Reading, while the coded ids 84, 45
                // and 0 read Level.
                RateCalculator.Temperature = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 84)
            {
                RateCalculator.Grade = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 82)
            {
                RateCalculator.TemperatureOffset = usageParameters[i].Weight;
            }
            i++;
        }
        i = 0;
        // Only id 164 is taken from the part parameters, and other part ids are ignored here.
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 164)
            {
                RateCalculator.MaterialCode = partParameters[i].Level;
            }
            i++;
        }
        // Material codes 526 and 527 select the base rate. Any other code leaves baseRate at 0.0,
        // which makes both failureRate and the id-4 factor 0. The literals are single-precision
        // values widened to double, so they differ slightly from 0.00003 and 0.00005.
        if (RateCalculator.MaterialCode == 526)
        {
            baseRate = 0.000029999992421362563;
        }
        else if (RateCalculator.MaterialCode == 527)
        {
            baseRate = 0.000049999998736893763;
        }
        // The offset is scaled by 1.1 and added into the static Temperature field itself, so later
        // readers of Temperature see the adjusted value. Example: Temperature 14 and
        // TemperatureOffset 10 give 14 + 11 = 25.
        RateCalculator.Temperature += 1.1 * RateCalculator.TemperatureOffset;
        // The exponent is −1276.55 × (1/(T + 273) − 1/298), because the subtracted constant equals
        // 1/298. At T = 25 the bracket is 0 and the factor is exactly exp(0) = 1. Higher
        // temperatures make the bracket negative and the factor greater than 1: T = 75 gives a
        // bracket of about −0.000482 and a factor of about exp(0.615) ≈ 1.85.
        temperatureFactor = -1276.5463618428687 * (1.0 / (RateCalculator.Temperature + 273.0) - 0.0033557046979865771);
        temperatureFactor = System.Math.Exp(temperatureFactor);
        // Grade codes 246, 252, 253, 254, 244 and 245 map to the quality factor. Any other code
        // leaves it at 0.0, which makes failureRate 0.
        if (RateCalculator.Grade == 246)
        {
            qualityFactor = 0.03;
        }
        else if (RateCalculator.Grade == 252)
        {
            qualityFactor = 0.1;
        }
        else if (RateCalculator.Grade == 253)
        {
            qualityFactor = 0.30000001192092896;
        }
        else if (RateCalculator.Grade == 254)
        {
            qualityFactor = 1.0;
        }
        else if (RateCalculator.Grade == 244)
        {
            qualityFactor = 1.0;
        }
        else if (RateCalculator.Grade == 245)
        {
            qualityFactor = 3.0;
        }
        // The environment factor comes from EnvironmentFactorTwo, which reads the Environment
        // field just set by the usage loop.
        environmentFactor = RateCalculator.EnvironmentFactorTwo();
        // With baseRateOnly equal to 1, the environment and quality factors become 1 in both the
        // reported factors and failureRate. The base rate, temperature factor and Quantity still
        // apply. Any other value keeps the looked-up factors.
        if (baseRateOnly == 1)
        {
            environmentFactor = 1.0;
            qualityFactor = 1.0;
        }
        // Fills the caller's factors array by position. Each slot whose id is 7, 6, 5 or 4 gets
        // the matching value, and slots with other ids keep whatever the caller put there. The
        // factors array must be at least factorCount long, and id 4 reports the base rate already
        // multiplied by Scale.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 7)
            {
                factors[i] = temperatureFactor;
            }
            if (factorIds[i] == 6)
            {
                factors[i] = qualityFactor;
            }
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = RateCalculator.Scale * baseRate;
            }
        }
        // Example: Quantity 2, Scale 1, material 526, adjusted T = 25, grade 254 and Environment
        // 236 give 2 × 0.00003 × 1 × 1 × 1 ≈ 0.00006.
        failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * baseRate * temperatureFactor * qualityFactor * environmentFactor;
        return 1;
    }
    /// <summary>
    /// Has the same shape as EnvironmentFactorOne but a different table, and its entries match
    /// EnvironmentFactorThree code for code. For example, 237 gives 6.0 and 235 gives 610.0, and
    /// unlisted codes give 1.0.
    /// </summary>
    private static double EnvironmentFactorTwo()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 12.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 16.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 8.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 7.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 9.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 24.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.5;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 13.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 34.0;
        }
        else if (RateCalculator.Environment == 235)
        {
            result = 610.0;
        }
        return result;
    }
    /// <summary>
    /// Uses the same formula and temperature term as CalculateThermalLoss but different ids and
    /// tables. Grade is read from usage id 81 instead of 84, MaterialCode comes from part id 163,
    /// and the environment multiplier comes from EnvironmentFactorThree. Only grades 244 and 245
    /// are recognized here, so a grade that the first thermal method accepts, such as 246, gives
    /// qualityFactor 0 and a failureRate of 0.
    /// </summary>
    private static int CalculateAlternateThermalLoss(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double temperatureFactor = 0.0;
        double environmentFactor = 0.0;
        double qualityFactor = 0.0;
        i = 0;
        // The parsing loop matches the first thermal method except for the grade id. If a caller
        // sends id 84 here, Grade keeps its previous value.
        while (i < usageParameterCount)
        {
            if (usageParameterIds[i] == 5)
            {
                RateCalculator.Temperature = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 81)
            {
                RateCalculator.Grade = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 82)
            {
                RateCalculator.TemperatureOffset = usageParameters[i].Weight;
            }
            i++;
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 163)
            {
                RateCalculator.MaterialCode = partParameters[i].Level;
            }
            i++;
        }
        // The five material codes 521 to 525 select base rates that rise from about 0.0054 to
        // about 0.13. Any other code leaves the base rate at 0.0.
        if (RateCalculator.MaterialCode == 521)
        {
            baseRate = 0.0054000001400709152;
        }
        else if (RateCalculator.MaterialCode == 522)
        {
            baseRate = 0.014000000432133675;
        }
        else if (RateCalculator.MaterialCode == 523)
        {
            baseRate = 0.02199999988079071;
        }
        else if (RateCalculator.MaterialCode == 524)
        {
            baseRate = 0.048999998718500137;
        }
        else if (RateCalculator.MaterialCode == 525)
        {
            baseRate = 0.12999999523162842;
        }
        // The temperature is adjusted in place against the same 1/298 reference as in
        // CalculateThermalLoss, so an adjusted Temperature of 25 gives a factor of 1.
        RateCalculator.Temperature += 1.1 * RateCalculator.TemperatureOffset;
        temperatureFactor = -1276.5463618428687 * (1.0 / (RateCalculator.Temperature + 273.0) - 0.0033557046979865771);
        temperatureFactor = System.Math.Exp(temperatureFactor);
        if (RateCalculator.Grade == 244)
        {
            qualityFactor = 1.0;
        }
        else if (RateCalculator.Grade == 245)
        {
            qualityFactor = 3.0;
        }
        // EnvironmentFactorThree has the same table as EnvironmentFactorTwo, so the two thermal
        // methods agree on every environment code.
        environmentFactor = RateCalculator.EnvironmentFactorThree();
        // As in the first thermal method, baseRateOnly 1 resets only the environment and quality
        // factors.
        if (baseRateOnly == 1)
        {
            environmentFactor = 1.0;
            qualityFactor = 1.0;
        }
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 7)
            {
                factors[i] = temperatureFactor;
            }
            if (factorIds[i] == 6)
            {
                factors[i] = qualityFactor;
            }
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = RateCalculator.Scale * baseRate;
            }
        }
        // Example: material 523, adjusted T = 25, grade 245, Environment 237, Quantity 1 and Scale
        // 1 give 0.022 × 1 × 3 × 6 ≈ 0.396.
        failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * baseRate * temperatureFactor * qualityFactor * environmentFactor;
        return 1;
    }
    /// <summary>
    /// The lookup is identical to EnvironmentFactorTwo: unlisted codes give 1.0 and 235 gives
    /// 610.0.
    /// </summary>
    private static double EnvironmentFactorThree()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 12.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 16.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 8.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 7.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 9.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 24.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.5;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 13.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 34.0;
        }
        else if (RateCalculator.Environment == 235)
        {
            result = 610.0;
        }
        return result;
    }
    /// <summary>
    /// Displacement loss: failureRate = Quantity × Scale × (baseRate × reductionFactor ×
    /// powerFactor + 10 × modeFactor) × environmentFactor. The bracket is a sum, so the mode term
    /// still counts when the product term is zero. Usage ids 45, 75 and 0 set Environment, Mode and
    /// Quantity, and part ids 133, 134 and 135 set Parameter17, Parameter18 and Parameter19 from
    /// Weight. ValidateEnvironment reads the same ids.
    /// </summary>
    private static int CalculateDisplacementLoss(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double environmentFactor = 0.0;
        double reductionFactor = 0.0;
        double powerFactor = 0.0;
        double modeFactor = 0.0;
        i = 0;
        while (i < usageParameterCount)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 75)
            {
                RateCalculator.Mode = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
            i++;
        }
        for (i = 0; i < partParameterCount; i++)
        {
            if (partParameterIds[i] == 133)
            {
                RateCalculator.Parameter17 = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 134)
            {
                RateCalculator.Parameter18 = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 135)
            {
                RateCalculator.Parameter19 = partParameters[i].Weight;
            }
        }
        // The base rate is linear in Parameter17: 10 gives 690 − 450 = 240. Values below about
        // 6.52 make baseRate negative, and the code does not clamp it.
        baseRate = 69.0 * RateCalculator.Parameter17 - 450.0;
        // Parameter18 works as a percentage reduction: 20 gives 0.8, 100 gives 0, and values above
        // 100 make the factor negative.
        reductionFactor = 1.0 - 0.01 * RateCalculator.Parameter18;
        // The factor is 0.333333 raised to Parameter19/100. A value of 0 gives 1, 100 gives
        // 0.333333 and 200 gives about 0.111.
        powerFactor = System.Math.Pow(0.333333, RateCalculator.Parameter19 / 100.0);
        // Mode 1 gives 1 and Mode 2 gives 2. Any other Mode leaves modeFactor at 0, which drops
        // the additive term but keeps the product term.
        if (RateCalculator.Mode == 1)
        {
            modeFactor = 1.0;
        }
        else if (RateCalculator.Mode == 2)
        {
            modeFactor = 2.0;
        }
        // EnvironmentFactorFour has no entry for 235, so that code falls through to 1.0 here.
        // ValidateEnvironment is the method that returns 0 for 235.
        environmentFactor = RateCalculator.EnvironmentFactorFour();
        // baseRateOnly 1 resets only the environment multiplier, because this model has no quality
        // factor.
        if (baseRateOnly == 1)
        {
            environmentFactor = 1.0;
        }
        // Id 4 is reported as 0, and the scaled base rate goes under id 60. Id 21 gets the mode
        // factor already multiplied by Scale, and ids 19 and 20 carry the reduction and power
        // factors.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 19)
            {
                factors[i] = reductionFactor;
            }
            if (factorIds[i] == 20)
            {
                factors[i] = powerFactor;
            }
            if (factorIds[i] == 21)
            {
                factors[i] = RateCalculator.Scale * modeFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = 0.0;
            }
            if (factorIds[i] == 60)
            {
                factors[i] = RateCalculator.Scale * baseRate;
            }
        }
        // Example: Parameter17 10, Parameter18 20, Parameter19 100, Mode 2, Environment 237,
        // Quantity 1 and Scale 1 give (240 × 0.8 × 0.333333 + 20) × 1 ≈ 63.99994 + 20 ≈ 84.0.
        failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * (baseRate * reductionFactor * powerFactor + 10.0 * modeFactor) * environmentFactor;
        return 1;
    }
    /// <summary>
    /// This table has the same contents as ModeFactor, EnvironmentFactorSix and
    /// EnvironmentFactorSeven. Code 236 gives 0.3 and 243 gives 0.1, while 235 is absent and
    /// returns the default 1.0 like any unlisted code.
    /// </summary>
    private static double EnvironmentFactorFour()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 0.3;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 7.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 9.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.1;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 8.0;
        }
        return result;
    }
    /// <summary>
    /// Parses the same usage ids (45, 75, 0) and part ids (133 to 135) as CalculateDisplacementLoss
    /// into the shared fields, then accepts every environment except 235. On rejection it sets
    /// message and returns 0. On success it returns 1 and leaves message untouched. The stored
    /// parameters, such as Parameter17, are not range-checked here.
    /// </summary>
    private static int ValidateEnvironment(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, ref string message)
    {
        int i = 0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 75)
            {
                RateCalculator.Mode = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 133)
            {
                RateCalculator.Parameter17 = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 134)
            {
                RateCalculator.Parameter18 = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 135)
            {
                RateCalculator.Parameter19 = partParameters[i].Weight;
            }
            i++;
        }
        // Only the Environment field is tested, so if this call supplies no id 45, the check
        // applies to a code left from an earlier call.
        if (RateCalculator.Environment == 235)
        {
            message = " Invalid environment ";
            return 0;
        }
        return 1;
    }
    /// <summary>
    /// Variant loss: failureRate is the product of Quantity, Scale, baseRate and six factors
    /// (temperature, variant, environment, ratio, power and mode), so any single zero factor makes
    /// the result 0. Usage ids 52, 45, 62, 0, 67, 69, 79 and 68 fill Temperature, Environment,
    /// Grade, Quantity, ModeCode, Parameter20, Diameter and Parameter22. Part ids 117, 118 and 203
    /// fill MaterialCode, Frequency and PackageType. ValidateOpticalPowerRatio reads the same ids
    /// and checks the ratio this method uses.
    /// </summary>
    private static int CalculateVariantLoss(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double temperatureFactor = 0.0;
        double variantFactor = 0.0;
        double powerFactor = 0.0;
        double environmentFactor = 0.0;
        double ratioFactor = 0.0;
        double modeFactor = 0.0;
        i = 0;
        // Temperature here comes from usage id 52, not the id 5 used by the thermal methods, and
        // no offset is read.
        while (i < usageParameterCount)
        {
            if (usageParameterIds[i] == 52)
            {
                RateCalculator.Temperature = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 62)
            {
                RateCalculator.Grade = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 67)
            {
                RateCalculator.ModeCode = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 69)
            {
                RateCalculator.Parameter20 = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 79)
            {
                RateCalculator.Diameter = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 68)
            {
                RateCalculator.Parameter22 = usageParameters[i].Weight;
            }
            i++;
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 117)
            {
                RateCalculator.MaterialCode = partParameters[i].Level;
            }
            else if (partParameterIds[i] == 118)
            {
                RateCalculator.Frequency = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 203)
            {
                RateCalculator.PackageType = partParameters[i].Level;
            }
            i++;
        }
        // Materials 394 and 395 share a base rate of 3.23, and 396 gives 5.65. Any other code
        // gives 0.
        if (RateCalculator.MaterialCode == 394 || RateCalculator.MaterialCode == 395)
        {
            baseRate = 3.23;
        }
        else if (RateCalculator.MaterialCode == 396)
        {
            baseRate = 5.65;
        }
        // These are two separate ifs rather than an else chain, but the codes differ, so at most
        // one applies. Code 389 gives a fixed 4.4, and 390 gives the square root of Diameter, so a
        // Diameter of 16 gives 4. Any other ModeCode leaves the factor at 0.
        if (RateCalculator.ModeCode == 389)
        {
            modeFactor = 4.4;
        }
        if (RateCalculator.ModeCode == 390)
        {
            modeFactor = System.Math.Pow(RateCalculator.Diameter, 0.5);
        }
        // Uses the same 1/298 reference as the thermal methods with a steeper coefficient. T = 25
        // gives 1, and T = 75 gives exp(4635 × 0.000482) ≈ 9.34. Unlike the thermal methods, there
        // is no offset adjustment.
        temperatureFactor = -4635.0 * (1.0 / (RateCalculator.Temperature + 273.0) - 0.0033557046979865771);
        temperatureFactor = System.Math.Exp(temperatureFactor);
        // Raises Parameter20 to the power 0.68: 1 gives 1 and 10 gives about 4.79.
        powerFactor = System.Math.Pow(RateCalculator.Parameter20, 0.68);
        // The factor is 1 / (2 × (1 − Parameter22/Frequency)). A ratio of 0.5 gives 1, and the
        // validator's upper bound of 0.95 gives 1/(2 × 0.05) = 10. Across the validator's accepted
        // range (0, 0.95], the factor is above 0.5 and at most 10.
        ratioFactor = 1.0 / (2.0 * (1.0 - RateCalculator.Parameter22 / RateCalculator.Frequency));
        variantFactor = RateCalculator.VariantFactor();
        environmentFactor = RateCalculator.EnvironmentFactorFive();
        // baseRateOnly 1 resets the environment, variant and mode factors to 1. The temperature,
        // ratio and power factors still apply.
        if (baseRateOnly == 1)
        {
            environmentFactor = 1.0;
            variantFactor = 1.0;
            modeFactor = 1.0;
        }
        // Ids 14, 13 and 11 carry the ratio, power and mode factors, and id 6 reports the variant
        // factor. Id 4 reports Scale × baseRate.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 7)
            {
                factors[i] = temperatureFactor;
            }
            if (factorIds[i] == 6)
            {
                factors[i] = variantFactor;
            }
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 14)
            {
                factors[i] = ratioFactor;
            }
            if (factorIds[i] == 13)
            {
                factors[i] = powerFactor;
            }
            if (factorIds[i] == 11)
            {
                factors[i] = modeFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = RateCalculator.Scale * baseRate;
            }
        }
        // Example: material 394, T = 25, package 669, Environment 236, ratio 0.5, Parameter20 1,
        // ModeCode 389, Quantity 1 and Scale 1 give 3.23 × 1 × 3.3 × 1 × 1 × 1 × 4.4 ≈ 46.9.
        failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * baseRate * temperatureFactor * variantFactor * environmentFactor * ratioFactor * powerFactor * modeFactor;
        return 1;
    }
    /// <summary>
    /// Reads PackageType, not Grade. Code 669 gives 3.3, while 667, 668 and any unlisted code give
    /// 1.0, so an unknown package never makes the product 0.
    /// </summary>
    private static double VariantFactor()
    {
        double result = 1.0;
        if (RateCalculator.PackageType == 667)
        {
            result = 1.0;
        }
        else if (RateCalculator.PackageType == 668)
        {
            result = 1.0;
        }
        else if (RateCalculator.PackageType == 669)
        {
            result = 3.3;
        }
        return result;
    }
    /// <summary>
    /// Environment table for the variant model. Code 235 is listed with 450.0, and unlisted codes
    /// give 1.0.
    /// </summary>
    private static double EnvironmentFactorFive()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 2.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 8.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 12.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 8.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 17.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.5;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 9.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 24.0;
        }
        else if (RateCalculator.Environment == 235)
        {
            result = 450.0;
        }
        return result;
    }
    /// <summary>
    /// Parses the same ids as CalculateVariantLoss, then requires 0 &lt; Parameter22/Frequency ≤
    /// 0.95. Otherwise it sets message and returns 0. It does not check Environment, so 235 passes
    /// here and EnvironmentFactorFive gives it 450.
    /// </summary>
    private static int ValidateOpticalPowerRatio(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, ref string message)
    {
        int i = 0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 52)
            {
                RateCalculator.Temperature = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 62)
            {
                RateCalculator.Grade = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 67)
            {
                RateCalculator.ModeCode = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 69)
            {
                RateCalculator.Parameter20 = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 79)
            {
                RateCalculator.Diameter = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 68)
            {
                RateCalculator.Parameter22 = usageParameters[i].Weight;
            }
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 117)
            {
                RateCalculator.MaterialCode = partParameters[i].Level;
            }
            else if (partParameterIds[i] == 118)
            {
                RateCalculator.Frequency = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 203)
            {
                RateCalculator.PackageType = partParameters[i].Level;
            }
            i++;
        }
        // A ratio of exactly 0.95 passes, while 0.96, zero or a negative ratio fails. The quotient
        // is computed twice from the same two fields.
        if (RateCalculator.Parameter22 / RateCalculator.Frequency > 0.0 && RateCalculator.Parameter22 / RateCalculator.Frequency <= 0.95)
        {
            return 1;
        }
        message = " Invalid optical power ratio ";
        return 0;
    }
    /// <summary>
    /// Mode loss: failureRate = Quantity × Scale × 300 × Length × modeFactor × environmentFactor.
    /// Length comes from part id 136 and Mode from usage id 75. The environment multiplier comes
    /// from ModeFactor, which reads the Environment field. ValidateEnvironmentLimit reads the same
    /// ids.
    /// </summary>
    private static int CalculateModeLoss(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double environmentFactor = 0.0;
        double modeFactor = 0.0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 75)
            {
                RateCalculator.Mode = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 136)
            {
                RateCalculator.Length = partParameters[i].Weight;
            }
            i++;
        }
        // The base rate is linear in Length: a Length of 0.5 gives 150.
        baseRate = 300.0 * RateCalculator.Length;
        if (RateCalculator.Mode == 1)
        {
            modeFactor = 1.0;
        }
        else if (RateCalculator.Mode == 2)
        {
            modeFactor = 2.0;
        }
        // ModeFactor has no entry for 235, so it returns 1.0 for that code.
        // ValidateEnvironmentLimit returns 0 for 235.
        environmentFactor = RateCalculator.ModeFactor();
        if (baseRateOnly == 1)
        {
            environmentFactor = 1.0;
        }
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 21)
            {
                factors[i] = modeFactor;
            }
            // Id 4 is reported as 0, and the scaled base rate appears under id 61. Unlike the
            // displacement model, id 21 here gets modeFactor without Scale.
            if (factorIds[i] == 4)
            {
                factors[i] = 0.0;
            }
            if (factorIds[i] == 61)
            {
                factors[i] = RateCalculator.Scale * baseRate;
            }
        }
        // Example: Length 0.5, Mode 2, Environment 238, Quantity 1 and Scale 1 give 150 × 2 × 4 =
        // 1200.
        failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * baseRate * modeFactor * environmentFactor;
        return 1;
    }
    /// <summary>
    /// Uses the same table as EnvironmentFactorFour: 236 gives 0.3, 243 gives 0.1, and unlisted
    /// codes, including 235, give 1.0.
    /// </summary>
    private static double ModeFactor()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 0.3;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 7.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 9.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.1;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 8.0;
        }
        return result;
    }
    /// <summary>
    /// Parses the same ids as CalculateModeLoss. It then rejects Environment 235 with a message and
    /// a return value of 0, and returns 1 otherwise. Length is stored but not checked.
    /// </summary>
    private static int ValidateEnvironmentLimit(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, ref string message)
    {
        int i = 0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 75)
            {
                RateCalculator.Mode = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 136)
            {
                RateCalculator.Length = partParameters[i].Weight;
            }
            i++;
        }
        if (RateCalculator.Environment == 235)
        {
            message = " Invalid environment ";
            return 0;
        }
        return 1;
    }
    /// <summary>
    /// Fixed loss: failureRate = Quantity × Scale × (baseRate + addedRate) × environmentFactor.
    /// Both rates are chosen only by MaterialCode from part id 127. ValidateEnvironmentRange reads
    /// the same ids.
    /// </summary>
    private static int CalculateFixedLoss(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double addedRate = 0.0;
        double environmentFactor = 0.0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 127)
            {
                RateCalculator.MaterialCode = partParameters[i].Level;
            }
            i++;
        }
        // Codes 495, 496 and 497 give base rates of 84, 228 and 457. Other codes give 0 for both
        // rates and therefore a failureRate of 0.
        if (RateCalculator.MaterialCode == 495)
        {
            baseRate = 84.0;
        }
        else if (RateCalculator.MaterialCode == 496)
        {
            baseRate = 228.0;
        }
        else if (RateCalculator.MaterialCode == 497)
        {
            baseRate = 457.0;
        }
        // Only 497 carries an added rate of 6, making its total 463. The explicit 0 branch for 495
        // and 496 matches the initial value.
        if (RateCalculator.MaterialCode == 497)
        {
            addedRate = 6.0;
        }
        else if (RateCalculator.MaterialCode == 496 || RateCalculator.MaterialCode == 495)
        {
            addedRate = 0.0;
        }
        environmentFactor = RateCalculator.EnvironmentFactorSix();
        if (baseRateOnly == 1)
        {
            environmentFactor = 1.0;
        }
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            // Id 4 is reported as 0. The scaled base rate goes under id 60 and the scaled added
            // rate under id 61, so their sum equals Scale times the bracketed total.
            if (factorIds[i] == 4)
            {
                factors[i] = 0.0;
            }
            if (factorIds[i] == 60)
            {
                factors[i] = RateCalculator.Scale * baseRate;
            }
            if (factorIds[i] == 61)
            {
                factors[i] = RateCalculator.Scale * addedRate;
            }
        }
        // Example: material 496, Environment 231, Quantity 3 and Scale 1 give 3 × 228 × 6 = 4104.
        failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * (baseRate + addedRate) * environmentFactor;
        return 1;
    }
    /// <summary>
    /// Uses the same table as EnvironmentFactorFour and ModeFactor, so 235 and unlisted codes give
    /// 1.0.
    /// </summary>
    private static double EnvironmentFactorSix()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 0.3;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 7.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 9.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.1;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 8.0;
        }
        return result;
    }
    /// <summary>
    /// Parses usage ids 45 and 0 and part id 127, the same ids as CalculateFixedLoss. It returns 0
    /// with a message only for Environment 235, and 1 otherwise. The material code is stored but
    /// not checked, so an unlisted code passes here and later yields a rate of 0.
    /// </summary>
    private static int ValidateEnvironmentRange(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, ref string message)
    {
        int i = 0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 127)
            {
                RateCalculator.MaterialCode = partParameters[i].Level;
            }
            i++;
        }
        if (RateCalculator.Environment == 235)
        {
            message = " Invalid environment ";
            return 0;
        }
        return 1;
    }
    /// <summary>
    /// Span loss: failureRate = Quantity × Scale × (spanRate + regimeRate + 16.3 × intervalFactor ×
    /// modeFactor) × environmentFactor. Seven part ids feed it: 144 and 145 give Parameter24 and
    /// Depth, 128 gives MaterialCode, 149 gives Interval, 143 gives Regime, and 146 and 147 give
    /// Parameter26 and Parameter27. ValidateSpanEnvironment reads the same ids.
    /// </summary>
    private static int CalculateSpanLoss(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double spanRate = 0.0;
        double regimeRate = 0.0;
        double modeFactor = 0.0;
        double regimeFactor = 0.0;
        double intervalFactor = 0.0;
        double environmentFactor = 0.0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 75)
            {
                RateCalculator.Mode = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
        }
        i = 0;
        // MaterialCode, Interval and Regime come from Level, and the other four part values come
        // from Weight. A part id missing from this call leaves its field as an earlier call set
        // it.
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 144)
            {
                RateCalculator.Parameter24 = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 145)
            {
                RateCalculator.Depth = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 128)
            {
                RateCalculator.MaterialCode = partParameters[i].Level;
            }
            else if (partParameterIds[i] == 149)
            {
                RateCalculator.Interval = partParameters[i].Level;
            }
            else if (partParameterIds[i] == 143)
            {
                RateCalculator.Regime = partParameters[i].Level;
            }
            else if (partParameterIds[i] == 146)
            {
                RateCalculator.Parameter26 = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 147)
            {
                RateCalculator.Parameter27 = partParameters[i].Weight;
            }
            i++;
        }
        // Regime 500 or 501 gives 1.0, and 502 to 504 give 0.1. Any other code leaves the factor
        // at 0, which makes spanRate 0 but keeps the other two terms.
        if (RateCalculator.Regime == 500 || RateCalculator.Regime == 501)
        {
            regimeFactor = 1.0;
        }
        else if (RateCalculator.Regime == 502 || RateCalculator.Regime == 503 || RateCalculator.Regime == 504)
        {
            regimeFactor = 0.1;
        }
        // spanRate is 625 × regimeFactor × 10^(0.9 × Parameter24/Depth). Example: Parameter24
        // equal to Depth with regime 500 gives 625 × 10^0.9 ≈ 625 × 7.943 ≈ 4964.5, and a ratio of
        // 0 gives 625.
        spanRate = 625.0 * regimeFactor * System.Math.Pow(10.0, 0.9 * RateCalculator.Parameter24 / RateCalculator.Depth);
        // Material 498 adds nothing. Material 499 adds 3600 × Parameter26 × 43.5 ×
        // Parameter27^2.52, so Parameter26 1 and Parameter27 1 give 156600. An unlisted material
        // also leaves the term at 0.
        if (RateCalculator.MaterialCode == 498)
        {
            regimeRate = 0.0;
        }
        else if (RateCalculator.MaterialCode == 499)
        {
            regimeRate = 3600.0 * RateCalculator.Parameter26 * 43.5 * System.Math.Pow(RateCalculator.Parameter27, 2.52);
        }
        // Interval 505, 506 and 507 give 1, 30 and 60. Any other code leaves the factor at 0 and
        // removes the 16.3 term, and so does a Mode other than 1 or 2.
        if (RateCalculator.Interval == 505)
        {
            intervalFactor = 1.0;
        }
        else if (RateCalculator.Interval == 506)
        {
            intervalFactor = 30.0;
        }
        else if (RateCalculator.Interval == 507)
        {
            intervalFactor = 60.0;
        }
        if (RateCalculator.Mode == 1)
        {
            modeFactor = 1.0;
        }
        else if (RateCalculator.Mode == 2)
        {
            modeFactor = 2.0;
        }
        environmentFactor = RateCalculator.EnvironmentFactorSeven();
        if (baseRateOnly == 1)
        {
            environmentFactor = 1.0;
        }
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            // Id 21 gets Scale × modeFactor, and ids 42 and 43 get the interval and regime
            // factors. Id 4 is reported as 0, and the two scaled rate terms go under id 60
            // (regimeRate) and id 62 (spanRate).
            if (factorIds[i] == 21)
            {
                factors[i] = RateCalculator.Scale * modeFactor;
            }
            if (factorIds[i] == 42)
            {
                factors[i] = intervalFactor;
            }
            if (factorIds[i] == 43)
            {
                factors[i] = regimeFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = 0.0;
            }
            if (factorIds[i] == 60)
            {
                factors[i] = RateCalculator.Scale * regimeRate;
            }
            if (factorIds[i] == 62)
            {
                factors[i] = RateCalculator.Scale * spanRate;
            }
        }
        // Example: regime 502, Parameter24 0, material 498, interval 506, Mode 1, Environment 237,
        // Quantity 1 and Scale 1 give (625 × 0.1 × 1 + 0 + 16.3 × 30 × 1) × 1 = 62.5 + 489 =
        // 551.5.
        failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * (spanRate + regimeRate + 16.3 * intervalFactor * modeFactor) * environmentFactor;
        return 1;
    }
    /// <summary>
    /// Uses the same table as EnvironmentFactorFour, so 235 and unlisted codes give 1.0.
    /// </summary>
    private static double EnvironmentFactorSeven()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 0.3;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 7.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 9.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.1;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 8.0;
        }
        return result;
    }
    /// <summary>
    /// Parses all the same ids as CalculateSpanLoss and rejects only Environment 235. Depth,
    /// Regime, Interval and the other stored values are not checked.
    /// </summary>
    private static int ValidateSpanEnvironment(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, ref string message)
    {
        int i = 0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 75)
            {
                RateCalculator.Mode = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 144)
            {
                RateCalculator.Parameter24 = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 145)
            {
                RateCalculator.Depth = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 128)
            {
                RateCalculator.MaterialCode = partParameters[i].Level;
            }
            else if (partParameterIds[i] == 149)
            {
                RateCalculator.Interval = partParameters[i].Level;
            }
            else if (partParameterIds[i] == 143)
            {
                RateCalculator.Regime = partParameters[i].Level;
            }
            else if (partParameterIds[i] == 146)
            {
                RateCalculator.Parameter26 = partParameters[i].Weight;
            }
            else if (partParameterIds[i] == 147)
            {
                RateCalculator.Parameter27 = partParameters[i].Weight;
            }
            i++;
        }
        if (RateCalculator.Environment == 235)
        {
            message = " Invalid environment ";
            return 0;
        }
        return 1;
    }
    /// <summary>
    /// Load loss: failureRate = Quantity × Scale × baseRate × efficiencyFactor × modeFactor ×
    /// environmentFactor. Usage ids 45, 0, 77 and 90 set Environment, Quantity, Efficiency and
    /// ModeCode, and part id 193 sets Load. No validator here reads these ids, and
    /// EnvironmentFactorEight gives 235 a factor of 27.0.
    /// </summary>
    private static int CalculateLoadLoss(int baseRateOnly, int partType, int partParameterCount, int[] partParameterIds, Reading[] partParameters, int usageParameterCount, int[] usageParameterIds, Reading[] usageParameters, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double efficiencyFactor = 0.0;
        double environmentFactor = 0.0;
        double modeFactor = 0.0;
        for (i = 0; i < usageParameterCount; i++)
        {
            if (usageParameterIds[i] == 45)
            {
                RateCalculator.Environment = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 0)
            {
                RateCalculator.Quantity = usageParameters[i].Level;
            }
            else if (usageParameterIds[i] == 77)
            {
                RateCalculator.Efficiency = usageParameters[i].Weight;
            }
            else if (usageParameterIds[i] == 90)
            {
                RateCalculator.ModeCode = usageParameters[i].Level;
            }
        }
        i = 0;
        while (i < partParameterCount)
        {
            if (partParameterIds[i] == 193)
            {
                RateCalculator.Load = partParameters[i].Weight;
            }
            i++;
        }
        // The base rate is 0.074 × Load^1.29. A Load of 1 gives 0.074, 10 gives about 0.074 ×
        // 19.50 ≈ 1.443, and 0 gives 0.
        baseRate = 0.074 * System.Math.Pow(RateCalculator.Load, 1.29);
        // These are separate ifs on distinct codes: 662 gives 1 and 663 gives 3.3. Other codes
        // leave the factor at 0, which makes failureRate 0.
        if (RateCalculator.ModeCode == 662)
        {
            modeFactor = 1.0;
        }
        if (RateCalculator.ModeCode == 663)
        {
            modeFactor = 3.3;
        }
        // Three bands split at the single-precision values of 0.1 and 0.9: below the lower bound
        // gives 0.1, between the bounds (inclusive) gives 0.72, and above gives 1.0. The bounds
        // sit slightly above 0.1 and slightly below 0.9. So a double-precision Efficiency of
        // exactly 0.1 falls into the lowest band, and exactly 0.9 falls into the highest. A NaN
        // Efficiency matches no branch and leaves the factor at 0.
        if (RateCalculator.Efficiency < 0.10000000149011612)
        {
            efficiencyFactor = 0.1;
        }
        else if (RateCalculator.Efficiency >= 0.10000000149011612 && RateCalculator.Efficiency <= 0.8999999761581421)
        {
            efficiencyFactor = 0.72;
        }
        else if (RateCalculator.Efficiency > 0.8999999761581421)
        {
            efficiencyFactor = 1.0;
        }
        environmentFactor = RateCalculator.EnvironmentFactorEight();
        if (baseRateOnly == 1)
        {
            environmentFactor = 1.0;
        }
        // Id 29 carries the efficiency factor, 11 the mode factor, 5 the environment factor and 4
        // the scaled base rate.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 29)
            {
                factors[i] = efficiencyFactor;
            }
            if (factorIds[i] == 11)
            {
                factors[i] = modeFactor;
            }
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = RateCalculator.Scale * baseRate;
            }
        }
        // Example: Load 10, Efficiency 0.5, ModeCode 662, Environment 237, Quantity 1 and Scale 1
        // give 1.443 × 0.72 × 1 × 2 ≈ 2.08.
        failureRate = (double)RateCalculator.Quantity * RateCalculator.Scale * baseRate * efficiencyFactor * modeFactor * environmentFactor;
        return 1;
    }
    /// <summary>
    /// Environment table for the load model with a narrower spread than the others, running from
    /// 0.7 for 243 to 27.0 for 235. Unlisted codes give 1.0.
    /// </summary>
    private static double EnvironmentFactorEight()
    {
        double result = 1.0;
        if (RateCalculator.Environment == 236)
        {
            result = 1.0;
        }
        else if (RateCalculator.Environment == 237)
        {
            result = 2.0;
        }
        else if (RateCalculator.Environment == 238)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 241)
        {
            result = 3.0;
        }
        else if (RateCalculator.Environment == 242)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 230)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 231)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 233)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 234)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 232)
        {
            result = 5.0;
        }
        else if (RateCalculator.Environment == 243)
        {
            result = 0.7;
        }
        else if (RateCalculator.Environment == 239)
        {
            result = 4.0;
        }
        else if (RateCalculator.Environment == 240)
        {
            result = 6.0;
        }
        else if (RateCalculator.Environment == 235)
        {
            result = 27.0;
        }
        return result;
    }
}
