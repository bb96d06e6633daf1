/*
 * Computes per-item rates and checks input for several calculations, and each calculator follows
 * the same steps. It copies selected entries from the global and part id/value arrays into static
 * fields of RateCalculator, and small lookup helpers turn those fields into multiplicative
 * factors. Chosen factors are written into the caller's results array by result id, and
 * failureRate is set to Quantity times Scale times the combined factors. Each validator repeats
 * the input loops of one calculator and returns 0 with a message to reject input, or 1 to accept
 * it. Because inputs live in static fields, a value whose id is absent keeps whatever an earlier
 * call stored, and helpers read those fields, so inputs must be loaded before helpers run. Passing
 * mode 1 replaces some factors with neutral values.
 */
using System;

partial class RateCalculator
{
    /// <summary>
    /// Multiplies a fixed base of 0.09 by four factors picked from ModeCode, MaterialCode, Grade
    /// and Environment, and always returns 1. For example, ModeCode 616, MaterialCode 619, Grade
    /// 245 and Environment 237 give 0.09 × 1.7 × 2.8 × 3.4 × 4.0 ≈ 5.83 before Quantity and Scale
    /// are applied.
    /// </summary>
    private static int CalculateEnergyUsage(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        int i;
        double num = 0.0;
        double num2 = 0.0;
        double num3 = 0.0;
        double num4 = 0.0;
        double num5 = 0.0;
        // When an id repeats, the later entry wins. Unlisted ids are ignored, and a field whose id
        // is missing keeps the value from any earlier call.
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 81)
            {
                RateCalculator.Grade = globalValues[i].Level;
            }
            else if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
            else if (globalIds[i] == 91)
            {
                RateCalculator.ModeCode = globalValues[i].Level;
            }
        }
        // Only part id 195 is read here. Other calculators take MaterialCode from different ids,
        // so it has to be reloaded on every call.
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 195)
            {
                RateCalculator.MaterialCode = partValues[i].Level;
            }
        }
        num = 0.09;
        // A ModeCode other than 617 or 616 leaves this factor at 0.0, which makes failureRate
        // zero; mode 1 does not reset it.
        if (RateCalculator.ModeCode == 617)
        {
            num2 = 1.0;
        }
        if (RateCalculator.ModeCode == 616)
        {
            num2 = 1.7;
        }
        // The same holds for MaterialCode: anything other than 618, 620 or 619 leaves the factor
        // at 0.0.
        if (RateCalculator.MaterialCode == 618)
        {
            num5 = 1.0;
        }
        else if (RateCalculator.MaterialCode == 620)
        {
            num5 = 1.0;
        }
        else if (RateCalculator.MaterialCode == 619)
        {
            num5 = 2.8;
        }
        num4 = RateCalculator.GetClassFactor2();
        num3 = RateCalculator.GetGradeFactor2();
        // Mode 1 neutralizes only the Grade and Environment factors; the base, mode and material
        // factors stay as computed.
        if (mode == 1)
        {
            num3 = 1.0;
            num4 = 1.0;
        }
        // A slot is filled only if its id is one of the five handled here; other slots keep
        // whatever the caller put in them. Id 4 gets the scaled base rate rather than a factor.
        for (i = 0; i < resultCount; i++)
        {
            if (resultIds[i] == 11)
            {
                results[i] = num2;
            }
            if (resultIds[i] == 37)
            {
                results[i] = num5;
            }
            if (resultIds[i] == 6)
            {
                results[i] = num4;
            }
            if (resultIds[i] == 5)
            {
                results[i] = num3;
            }
            if (resultIds[i] == 4)
            {
                results[i] = RateCalculator.Scale * num;
            }
        }
        // Scale is applied once here and also pre-multiplies result 4. That slot times the other
        // four factors and Quantity therefore reproduces failureRate.
        failureRate = RateCalculator.Quantity * RateCalculator.Scale * num * num2 * num5 * num4 * num3;
        return 1;
    }

    /// <summary>
    /// Returns 3.4 for Grade 245 and 1.0 for every other value, including 244.
    /// </summary>
    private static double GetClassFactor2()
    {
        double result = 1.0;
        if (RateCalculator.Grade == 244)
        {
            result = 1.0;
        }
        else if (RateCalculator.Grade == 245)
        {
            result = 3.4;
        }
        return result;
    }

    /// <summary>
    /// Environment lookup with a default of 1.0 for unlisted codes. Codes 240 and 235 have no case
    /// here, and ValidateEnvironment3 rejects exactly those two codes.
    /// </summary>
    private static double GetGradeFactor2()
    {
        double result = 1.0;
        switch (RateCalculator.Environment)
        {
            case 236:
                result = 1.0;
                break;
            case 237:
                result = 4.0;
                break;
            case 238:
                result = 25.0;
                break;
            case 241:
                result = 12.0;
                break;
            case 242:
                result = 35.0;
                break;
            case 230:
                result = 28.0;
                break;
            case 231:
                result = 42.0;
                break;
            case 233:
                result = 58.0;
                break;
            case 234:
                result = 73.0;
                break;
            case 232:
                result = 60.0;
                break;
            case 243:
                result = 1.1;
                break;
            case 239:
                result = 60.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Loads the same inputs as CalculateEnergyUsage. It rejects Environment 240 and 235, which the
    /// other environment tables in this class list but GetGradeFactor2 does not, and returns 1
    /// otherwise.
    /// </summary>
    private static int ValidateEnvironment3(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, ref string message)
    {
        int i;
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 81)
            {
                RateCalculator.Grade = globalValues[i].Level;
            }
            else if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
            else if (globalIds[i] == 91)
            {
                RateCalculator.ModeCode = globalValues[i].Level;
            }
        }
        // Part values are loaded even though the check below uses only Environment, and they stay
        // in the static fields for later calls.
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 195)
            {
                RateCalculator.MaterialCode = partValues[i].Level;
            }
        }
        // message is written only on rejection, so on success it keeps the caller's value.
        if (RateCalculator.Environment != 240 && RateCalculator.Environment != 235)
        {
            return 1;
        }
        message = " Invalid environment ";
        return 0;
    }

    /// <summary>
    /// Picks a base rate from MaterialCode (part id 196) and always returns 1. For some codes the
    /// base is multiplied by an Environment factor from GetGradeMultiplierA or GetGradeMultiplierB;
    /// for the rest it is a fixed number.
    /// </summary>
    private static int CalculateSurchargeRate(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        int i;
        double num = 0.0;
        double num2 = 0.0;
        // Only Environment and Quantity come from the globals here; Grade is not read.
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
        }
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 196)
            {
                RateCalculator.MaterialCode = partValues[i].Level;
            }
        }
        // num2 stays 0.0 for fixed-rate codes and for unknown codes, so result id 5 reports 0 for
        // them unless mode is 1. An unknown code also leaves the base at 0 and failureRate at
        // zero.
        num2 = 0.0;
        if (RateCalculator.MaterialCode == 633)
        {
            num = 15.0;
        }
        else if (RateCalculator.MaterialCode == 631)
        {
            num = 20.0;
        }
        else if (RateCalculator.MaterialCode == 632)
        {
            num = 40.0;
        }
        else if (RateCalculator.MaterialCode == 628)
        {
            num = 0.2;
        }
        else if (RateCalculator.MaterialCode == 625)
        {
            num = 0.0001;
        }
        else if (RateCalculator.MaterialCode == 624)
        {
            num = 0.1;
        }
        else if (RateCalculator.MaterialCode == 634)
        {
            num = 0.1;
        }
        else if (RateCalculator.MaterialCode == 626)
        {
            // Codes 626, 627 and 629 use table A; for example, 627 with Environment 235 gives 0.2
            // × 450 = 90.
            num2 = RateCalculator.GetGradeMultiplierA();
            num = 0.1 * num2;
        }
        else if (RateCalculator.MaterialCode == 627)
        {
            num2 = RateCalculator.GetGradeMultiplierA();
            num = 0.2 * num2;
        }
        else if (RateCalculator.MaterialCode == 629)
        {
            num2 = RateCalculator.GetGradeMultiplierA();
            num = 0.1 * num2;
        }
        else if (RateCalculator.MaterialCode == 623)
        {
            // Codes 623, 621, 622 and 630 use table B; for example, 621 with Environment 238 gives
            // 0.03 × 10 = 0.3.
            num2 = RateCalculator.GetGradeMultiplierB();
            num = 0.01 * num2;
        }
        else if (RateCalculator.MaterialCode == 621)
        {
            num2 = RateCalculator.GetGradeMultiplierB();
            num = 0.03 * num2;
        }
        else if (RateCalculator.MaterialCode == 622)
        {
            num2 = RateCalculator.GetGradeMultiplierB();
            num = 0.1 * num2;
        }
        else if (RateCalculator.MaterialCode == 630)
        {
            num2 = RateCalculator.GetGradeMultiplierB();
            num = 0.03 * num2;
        }
        // Mode 1 changes only the reported factor. num already includes the Environment
        // multiplier, so mode has no effect on failureRate.
        if (mode == 1)
        {
            num2 = 1.0;
        }
        for (i = 0; i < resultCount; i++)
        {
            if (resultIds[i] == 5)
            {
                results[i] = num2;
            }
            if (resultIds[i] == 4)
            {
                results[i] = RateCalculator.Scale * num;
            }
        }
        // The Environment factor is not multiplied in again here because it is already part of
        // num.
        failureRate = RateCalculator.Quantity * RateCalculator.Scale * num;
        return 1;
    }

    /// <summary>
    /// Environment multiplier table for codes 626, 627 and 629; unlisted codes fall back to 1.0.
    /// </summary>
    private static double GetGradeMultiplierA()
    {
        double result = 1.0;
        switch (RateCalculator.Environment)
        {
            case 236:
                result = 1.0;
                break;
            case 237:
                result = 2.0;
                break;
            case 238:
                result = 8.0;
                break;
            case 240:
                result = 24.0;
                break;
            case 241:
                result = 5.0;
                break;
            case 242:
                result = 12.0;
                break;
            case 230:
                result = 5.0;
                break;
            case 231:
                result = 8.0;
                break;
            case 233:
                result = 7.0;
                break;
            case 234:
                result = 11.0;
                break;
            case 235:
                result = 450.0;
                break;
            case 232:
                result = 17.0;
                break;
            case 243:
                result = 0.5;
                break;
            case 239:
                result = 9.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Same layout as GetGradeMultiplierA with different values, used for codes 623, 621, 622 and
    /// 630; unlisted codes give 1.0.
    /// </summary>
    private static double GetGradeMultiplierB()
    {
        double result = 1.0;
        switch (RateCalculator.Environment)
        {
            case 236:
                result = 1.0;
                break;
            case 237:
                result = 2.0;
                break;
            case 238:
                result = 10.0;
                break;
            case 241:
                result = 5.0;
                break;
            case 242:
                result = 17.0;
                break;
            case 230:
                result = 6.0;
                break;
            case 231:
                result = 8.0;
                break;
            case 233:
                result = 14.0;
                break;
            case 234:
                result = 22.0;
                break;
            case 232:
                result = 25.0;
                break;
            case 240:
                result = 36.0;
                break;
            case 235:
                result = 660.0;
                break;
            case 243:
                result = 0.5;
                break;
            case 239:
                result = 4.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Adds two sums and always returns 1. num8 combines a power-driven term (CoefficientA with
    /// temperature factor num4 and surface factor num6, plus CoefficientB and Allowance with the
    /// environment rate num3), scaled by the package, num7 and moisture factors. num9 combines the
    /// capacity-driven CoefficientC and CoefficientD.
    /// </summary>
    private static int CalculateTotalLoss(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        int i;
        double num = 0.0;
        double num2 = 0.0;
        double num3 = 0.0;
        double num4 = 0.0;
        double num5 = 0.0;
        double num6 = 0.0;
        double num7 = 0.0;
        // Grade comes from global id 48 here, not 81 as in CalculateEnergyUsage. The shared Grade
        // field therefore holds different inputs depending on which calculator ran last.
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 52)
            {
                RateCalculator.Temperature = globalValues[i].Weight;
            }
            else if (globalIds[i] == 78)
            {
                RateCalculator.Altitude = globalValues[i].Weight;
            }
            else if (globalIds[i] == 48)
            {
                RateCalculator.Grade = globalValues[i].Level;
            }
            else if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
            else if (globalIds[i] == 74)
            {
                RateCalculator.Length2 = globalValues[i].Level;
            }
            else if (globalIds[i] == 79)
            {
                RateCalculator.Diameter = globalValues[i].Weight;
            }
            else if (globalIds[i] == 53)
            {
                RateCalculator.ActivePinCount = globalValues[i].Level;
            }
        }
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 152)
            {
                RateCalculator.Count = partValues[i].Level;
            }
            else if (partIds[i] == 153)
            {
                RateCalculator.RatedPower = partValues[i].Level;
            }
            else if (partIds[i] == 97)
            {
                RateCalculator.Capacity = partValues[i].Level;
            }
            else if (partIds[i] == 99)
            {
                RateCalculator.PackageType = partValues[i].Level;
            }
            else if (partIds[i] == 98)
            {
                RateCalculator.Density = partValues[i].Weight;
            }
            else if (partIds[i] == 94)
            {
                RateCalculator.MaxActivePins = partValues[i].Level;
            }
            else if (partIds[i] == 131)
            {
                RateCalculator.MaterialCode = partValues[i].Level;
            }
        }
        // Parameter39 is a copy of Count and scales both sums in the final formula.
        RateCalculator.Parameter39 = RateCalculator.Count;
        // These are power-law coefficients. RatedPower 32 gives 32^0.4 = 4, so CoefficientA =
        // 0.0038. Capacity 1 gives (1 × 1024)^0.3 = 8, so CoefficientC = 0.00056 and CoefficientD
        // = 0.00008.
        RateCalculator.CoefficientA = 0.00095 * Math.Pow(RateCalculator.RatedPower, 0.4);
        RateCalculator.CoefficientB = 0.0001 * Math.Pow(RateCalculator.RatedPower, 0.226);
        RateCalculator.CoefficientC = 7E-05 * Math.Pow(RateCalculator.Capacity * 1024.0, 0.3);
        RateCalculator.CoefficientD = 1E-05 * Math.Pow(RateCalculator.Capacity * 1024.0, 0.3);
        // Two temperature factors with different fixed energies (0.8 for stage 1, 0.55 for stage
        // 2); both read the Temperature just loaded.
        num4 = RateCalculator.CalculateArrheniusFactor(1);
        num5 = RateCalculator.CalculateArrheniusFactor(2);
        // Linear in Diameter: 0 gives 0.1 and 1 gives 1.0.
        num7 = 0.9 * RateCalculator.Diameter + 0.1;
        num6 = RateCalculator.GetSurfaceFactor();
        num3 = RateCalculator.GetGradeRate(RateCalculator.Environment);
        num2 = RateCalculator.GetPackageFactor(RateCalculator.Grade, RateCalculator.Length2);
        num = RateCalculator.CalculateMoistureFactor(RateCalculator.Density);
        // Allowance is stored in a static field, and both the results loop and num8 read it; an
        // unknown PackageType makes it 0.
        RateCalculator.Allowance = RateCalculator.CalculateCoefficient(RateCalculator.ActivePinCount, RateCalculator.PackageType);
        // Mode 1 removes the moisture and package factors and the pin-count allowance, but keeps
        // the temperature, surface, environment and num7 factors.
        if (mode == 1)
        {
            num = 1.0;
            num2 = 1.0;
            RateCalculator.Allowance = 0.0;
        }
        for (i = 0; i < resultCount; i++)
        {
            if (resultIds[i] == 27)
            {
                results[i] = num4;
            }
            if (resultIds[i] == 28)
            {
                results[i] = num5;
            }
            if (resultIds[i] == 25)
            {
                results[i] = num6;
            }
            if (resultIds[i] == 26)
            {
                results[i] = num7;
            }
            if (resultIds[i] == 6)
            {
                results[i] = num2;
            }
            if (resultIds[i] == 5)
            {
                results[i] = num3;
            }
            if (resultIds[i] == 17)
            {
                results[i] = num;
            }
            // Result id 4 is always 0 here. The base rates are reported under ids 56 to 59 and the
            // allowance under 47, each pre-multiplied by Scale.
            if (resultIds[i] == 4)
            {
                results[i] = 0.0;
            }
            if (resultIds[i] == 56)
            {
                results[i] = RateCalculator.Scale * RateCalculator.CoefficientA;
            }
            if (resultIds[i] == 57)
            {
                results[i] = RateCalculator.Scale * RateCalculator.CoefficientB;
            }
            if (resultIds[i] == 58)
            {
                results[i] = RateCalculator.Scale * RateCalculator.CoefficientC;
            }
            if (resultIds[i] == 59)
            {
                results[i] = RateCalculator.Scale * RateCalculator.CoefficientD;
            }
            if (resultIds[i] == 47)
            {
                results[i] = RateCalculator.Scale * RateCalculator.Allowance;
            }
        }
        // With mode 1, num2 and num are 1 and Allowance is 0, so num8 reduces to
        // (Parameter39·CoefficientA·num4·num6 + Parameter39·CoefficientB·num3)·num7.
        double num8 = (RateCalculator.Parameter39 * RateCalculator.CoefficientA * num4 * num6 + (RateCalculator.Parameter39 * RateCalculator.CoefficientB + RateCalculator.Allowance) * num3) * num2 * num7 * num;
        double num9 = (RateCalculator.CoefficientC * num5 + RateCalculator.CoefficientD * num3) * num2 * num * RateCalculator.Parameter39;
        // Quantity and Scale multiply the whole sum once.
        failureRate = RateCalculator.Quantity * RateCalculator.Scale * (num8 + num9);
        return 1;
    }

    /// <summary>
    /// Returns 0.1 × exp(−E / 8.63e-5 × (1/(Temperature + 273) − 0.0033557…)). The constant equals
    /// 1/298, so at Temperature 25 the bracket is 0 and the result is 0.1, and higher temperatures
    /// give larger values. A stage other than 1 or 2 leaves E at 0 and also returns 0.1.
    /// </summary>
    private static double CalculateArrheniusFactor(int stage)
    {
        double num = 0.0;
        if (stage == 1)
        {
            num = 0.8;
        }
        else if (stage == 2)
        {
            num = 0.55;
        }
        double num2 = -num / 8.63E-05 * (1.0 / (RateCalculator.Temperature + 273.0) - 0.0033557046979865771);
        num2 = 0.1 * Math.Exp(num2);
        return num2;
    }

    /// <summary>
    /// Returns 1.0 when Diameter is at most about 0.03 or Altitude is 2154 or more; otherwise it
    /// returns 10·Diameter / Altitude^0.3. For example, Diameter 0.5 and Altitude 1000 give 5 /
    /// 7.94 ≈ 0.63.
    /// </summary>
    private static double GetSurfaceFactor()
    {
        double result = 1.0;
        // The threshold is just below 0.03, so a Diameter of exactly 0.03 takes the formula
        // branch.
        if (RateCalculator.Diameter <= 0.029999999329447746 || RateCalculator.Altitude >= 2154.0)
        {
            result = 1.0;
        }
        else
        {
            // An Altitude of 0 makes the divisor 0, and the result is positive infinity for a
            // positive Diameter. Only MaterialCode 512 reaches the clamp below, so other codes can
            // return values under 1.
            result = 10.0 * RateCalculator.Diameter / Math.Pow(RateCalculator.Altitude, 0.3);
            if (RateCalculator.MaterialCode == 512)
            {
                // For code 512 the value is quartered and then held at a minimum of 1.0; in the
                // example above, 0.63 / 4 becomes 1.0.
                result /= 4.0;
                if (result < 1.0)
                {
                    result = 1.0;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Computes 0.01·exp(5.35 − 0.35·value) first and then overrides it at the ends: a value of 0.1
    /// or less returns 2.0, and 2.0 or more returns 1.0. A value of 1 gives 0.01·e^5 ≈ 1.48.
    /// </summary>
    private static double CalculateMoistureFactor(double value)
    {
        double result = 1.0;
        result = 0.01 * Math.Exp(5.35 - 0.35 * value);
        if (value <= 0.1)
        {
            result = 2.0;
        }
        if (value >= 2.0)
        {
            result = 1.0;
        }
        return result;
    }

    /// <summary>
    /// Grade lookup with a default of 1.0. Code 261 returns 2 + 87/length: length 29 gives 5.0, and
    /// length 0 gives positive infinity because the division is done in double.
    /// </summary>
    private static double GetPackageFactor(int grade, int length)
    {
        double result = 1.0;
        if (grade == 246)
        {
            result = 0.25;
        }
        else if (grade == 247)
        {
            result = 1.0;
        }
        else if (grade == 248)
        {
            result = 2.0;
        }
        else if (grade == 249)
        {
            result = 10.0;
        }
        else if (grade == 261)
        {
            result = 2.0 + 87.0 / length;
        }
        return result;
    }

    /// <summary>
    /// Environment lookup with a default of 1.0, used by both CalculateTotalLoss and
    /// CalculateConductionLoss; its values match GetVariantFactor case for case.
    /// </summary>
    private static double GetGradeRate(int environment)
    {
        double result = 1.0;
        if (environment == 236)
        {
            result = 0.5;
        }
        else if (environment == 237)
        {
            result = 2.0;
        }
        else if (environment == 238)
        {
            result = 4.0;
        }
        else if (environment == 241)
        {
            result = 4.0;
        }
        else if (environment == 242)
        {
            result = 6.0;
        }
        else if (environment == 230)
        {
            result = 4.0;
        }
        else if (environment == 231)
        {
            result = 5.0;
        }
        else if (environment == 233)
        {
            result = 5.0;
        }
        else if (environment == 234)
        {
            result = 8.0;
        }
        else if (environment == 232)
        {
            result = 8.0;
        }
        else if (environment == 243)
        {
            result = 0.5;
        }
        else if (environment == 239)
        {
            result = 5.0;
        }
        else if (environment == 240)
        {
            result = 12.0;
        }
        else if (environment == 235)
        {
            result = 220.0;
        }
        return result;
    }

    /// <summary>
    /// Power law in pinCount whose coefficient and exponent depend on packageType. Types 298, 301
    /// and 302 share one formula, as do 303, 304 and 305, and any other type returns 0. For type
    /// 297 with 100 pins: 3e-5 × 100^2.01 ≈ 0.31.
    /// </summary>
    private static double CalculateCoefficient(int pinCount, int packageType)
    {
        double result = 0.0;
        switch (packageType)
        {
            case 297:
                result = 3E-05 * Math.Pow(pinCount, 2.01);
                break;
            case 298:
            case 301:
            case 302:
                result = 0.00028 * Math.Pow(pinCount, 1.08);
                break;
            case 299:
                result = 9E-05 * Math.Pow(pinCount, 1.51);
                break;
            case 300:
                result = 3E-05 * Math.Pow(pinCount, 1.82);
                break;
            case 303:
            case 304:
            case 305:
                result = 0.00036 * Math.Pow(pinCount, 1.08);
                break;
        }
        return result;
    }

    /// <summary>
    /// Same shape as CalculateArrheniusFactor, but it takes the temperature and energy as arguments
    /// and divides by 8.617e-5 instead of 8.63e-5. At temperature 25 it also returns 0.1.
    /// </summary>
    private static double CalculateArrheniusRate(double temperature, double activationEnergy)
    {
        double num = 1.0;
        num = -activationEnergy / 8.617E-05 * (1.0 / (temperature + 273.0) - 0.0033557046979865771);
        num = 0.1 * Math.Exp(num);
        return num;
    }

    /// <summary>
    /// Loads exactly the inputs CalculateTotalLoss uses, then checks ActivePinCount. The count must
    /// not exceed MaxActivePins, and for package types 297 to 305 it must lie between 3 and 5000.
    /// Returns 0 with a message on the first failure, 1 otherwise.
    /// </summary>
    private static int ValidatePinCount(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, ref string message)
    {
        int i;
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 52)
            {
                RateCalculator.Temperature = globalValues[i].Weight;
            }
            else if (globalIds[i] == 78)
            {
                RateCalculator.Altitude = globalValues[i].Weight;
            }
            else if (globalIds[i] == 48)
            {
                RateCalculator.Grade = globalValues[i].Level;
            }
            else if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
            else if (globalIds[i] == 74)
            {
                RateCalculator.Length2 = globalValues[i].Level;
            }
            else if (globalIds[i] == 79)
            {
                RateCalculator.Diameter = globalValues[i].Weight;
            }
            else if (globalIds[i] == 53)
            {
                RateCalculator.ActivePinCount = globalValues[i].Level;
            }
        }
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 152)
            {
                RateCalculator.Count = partValues[i].Level;
            }
            else if (partIds[i] == 153)
            {
                RateCalculator.RatedPower = partValues[i].Level;
            }
            else if (partIds[i] == 97)
            {
                RateCalculator.Capacity = partValues[i].Level;
            }
            else if (partIds[i] == 99)
            {
                RateCalculator.PackageType = partValues[i].Level;
            }
            else if (partIds[i] == 98)
            {
                RateCalculator.Density = partValues[i].Weight;
            }
            else if (partIds[i] == 94)
            {
                RateCalculator.MaxActivePins = partValues[i].Level;
            }
            else if (partIds[i] == 131)
            {
                RateCalculator.MaterialCode = partValues[i].Level;
            }
        }
        // This check applies to every package type and runs before the range check.
        if (RateCalculator.ActivePinCount > RateCalculator.MaxActivePins)
        {
            message = " Invalid number of active pins ";
            return 0;
        }
        // Every branch applies the same range of 3 to 5000. A PackageType outside 297 to 305 skips
        // the range check entirely and passes.
        if (RateCalculator.PackageType != 298 && RateCalculator.PackageType != 301 && RateCalculator.PackageType != 302)
        {
            if (RateCalculator.PackageType == 299)
            {
                if (RateCalculator.ActivePinCount < 3 || RateCalculator.ActivePinCount > 5000)
                {
                    message = " Invalid number of active pins ";
                    return 0;
                }
            }
            else if (RateCalculator.PackageType == 300)
            {
                if (RateCalculator.ActivePinCount < 3 || RateCalculator.ActivePinCount > 5000)
                {
                    message = " Invalid number of active pins ";
                    return 0;
                }
            }
            else if (RateCalculator.PackageType == 297)
            {
                if (RateCalculator.ActivePinCount < 3 || RateCalculator.ActivePinCount > 5000)
                {
                    message = " Invalid number of active pins ";
                    return 0;
                }
            }
            else if (RateCalculator.PackageType == 303 || RateCalculator.PackageType == 304 || RateCalculator.PackageType == 305)
            {
                if (RateCalculator.ActivePinCount < 3 || RateCalculator.ActivePinCount > 5000)
                {
                    message = " Invalid number of active pins ";
                    return 0;
                }
            }
        }
        else if (RateCalculator.ActivePinCount < 3 || RateCalculator.ActivePinCount > 5000)
        {
            message = " Invalid number of active pins ";
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Adds three terms and always returns 1. The first is num·num4·num6·num7 (material, mount,
    /// temperature and num7); the second is num3·num8·num9·num5 (a pin-based rate with environment,
    /// package and num5 factors); the third is num2, which comes from Duration.
    /// </summary>
    private static int CalculateConductionLoss(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        int i;
        double num = 0.0;
        double num2 = 0.0;
        double num3 = 0.0;
        double num4 = 0.0;
        double num5 = 0.0;
        double num6 = 0.0;
        double num7 = 0.0;
        double num8 = 0.0;
        double num9 = 0.0;
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 52)
            {
                RateCalculator.Temperature = globalValues[i].Weight;
            }
            else if (globalIds[i] == 48)
            {
                RateCalculator.Grade = globalValues[i].Level;
            }
            else if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
            else if (globalIds[i] == 74)
            {
                RateCalculator.Length2 = globalValues[i].Level;
            }
        }
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 132)
            {
                RateCalculator.MaterialCode = partValues[i].Level;
            }
            else if (partIds[i] == 154)
            {
                RateCalculator.MountType = partValues[i].Level;
            }
            else if (partIds[i] == 95)
            {
                RateCalculator.Coverage = partValues[i].Weight;
            }
            else if (partIds[i] == 155)
            {
                RateCalculator.Duration = partValues[i].Weight;
            }
            else if (partIds[i] == 99)
            {
                RateCalculator.PackageType = partValues[i].Level;
            }
            else if (partIds[i] == 94)
            {
                RateCalculator.MaxActivePins = partValues[i].Level;
            }
            else if (partIds[i] == 205)
            {
                RateCalculator.Diameter2 = partValues[i].Weight;
            }
        }
        // A MaterialCode (part id 132) other than 398, 399 or 400 leaves num at 0 and removes the
        // first term. An unknown MountType does the same through num4.
        if (RateCalculator.MaterialCode == 400)
        {
            num = 0.24;
        }
        else if (RateCalculator.MaterialCode == 398 || RateCalculator.MaterialCode == 399)
        {
            num = 0.16;
        }
        if (RateCalculator.MountType == 513 || RateCalculator.MountType == 514)
        {
            num4 = 0.55;
        }
        else if (RateCalculator.MountType == 515)
        {
            num4 = 2.0;
        }
        // Quadratic in 2/Diameter2. Coverage 1 and Diameter2 2 give 6.4516 / 0.21 × 1 × 0.64 +
        // 0.36 ≈ 20.0, and a Diameter2 of 0 makes the value infinite.
        num7 = RateCalculator.Coverage * 6.4516 / 0.21 * Math.Pow(2.0 / RateCalculator.Diameter2, 2.0) * 0.64 + 0.36;
        // Linear in MaxActivePins: 100 pins give 0.0022 + 0.00172 = 0.00392.
        num3 = 0.0022 + 1.72E-05 * RateCalculator.MaxActivePins;
        // Types 297 and 300 and unknown types leave num5 at 0, which removes the second term.
        if (RateCalculator.PackageType == 298 || RateCalculator.PackageType == 299)
        {
            num5 = 1.0;
        }
        else if (RateCalculator.PackageType == 301)
        {
            num5 = 2.2;
        }
        else if (RateCalculator.PackageType == 302)
        {
            num5 = 4.7;
        }
        else if (RateCalculator.PackageType == 303)
        {
            num5 = 1.3;
        }
        else if (RateCalculator.PackageType == 304)
        {
            num5 = 2.9;
        }
        else if (RateCalculator.PackageType == 305)
        {
            num5 = 6.1;
        }
        // Duration 0 gives −ln(1 − 0.00057) / 0.00876 ≈ 0.065. A larger Duration shrinks the exp
        // term, so num2 falls toward 0.
        num2 = -Math.Log(1.0 - 0.00057 * Math.Exp(-0.0002 * RateCalculator.Duration)) / 0.00876;
        // ActivationEnergy is written to the shared static field before the call and is fixed at
        // 0.35 for this calculation.
        RateCalculator.ActivationEnergy = 0.35;
        num6 = RateCalculator.CalculateArrheniusRate(RateCalculator.Temperature, RateCalculator.ActivationEnergy);
        num8 = RateCalculator.GetGradeRate(RateCalculator.Environment);
        num9 = RateCalculator.GetPackageFactor(RateCalculator.Grade, RateCalculator.Length2);
        // Mode 1 zeroes num3, which removes the whole second term regardless of num5 and num8.
        if (mode == 1)
        {
            num3 = 0.0;
            num9 = 1.0;
        }
        for (i = 0; i < resultCount; i++)
        {
            if (resultIds[i] == 7)
            {
                results[i] = num6;
            }
            if (resultIds[i] == 24)
            {
                results[i] = num5;
            }
            if (resultIds[i] == 22)
            {
                results[i] = num4;
            }
            if (resultIds[i] == 23)
            {
                results[i] = num7;
            }
            if (resultIds[i] == 6)
            {
                results[i] = num9;
            }
            if (resultIds[i] == 5)
            {
                results[i] = num8;
            }
            // Result 4 is always 0 here; the three base rates go to ids 53, 54 and 55, each
            // multiplied by Scale.
            if (resultIds[i] == 4)
            {
                results[i] = 0.0;
            }
            if (resultIds[i] == 53)
            {
                results[i] = RateCalculator.Scale * num;
            }
            if (resultIds[i] == 54)
            {
                results[i] = RateCalculator.Scale * num3;
            }
            if (resultIds[i] == 55)
            {
                results[i] = RateCalculator.Scale * num2;
            }
        }
        failureRate = RateCalculator.Quantity * RateCalculator.Scale * (num * num4 * num6 * num7 + num3 * num8 * num9 * num5 + num2);
        return 1;
    }

    /// <summary>
    /// Loads nearly the same inputs as CalculateConductionLoss, except that Length2 is read from
    /// part id 74 here and from global id 74 there. It rejects PackageType 299, 297 and 300.
    /// </summary>
    private static int ValidatePackageType(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, ref string message)
    {
        int i;
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 52)
            {
                RateCalculator.Temperature = globalValues[i].Weight;
            }
            else if (globalIds[i] == 48)
            {
                RateCalculator.Grade = globalValues[i].Level;
            }
            else if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
        }
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 132)
            {
                RateCalculator.MaterialCode = partValues[i].Level;
            }
            else if (partIds[i] == 154)
            {
                RateCalculator.MountType = partValues[i].Level;
            }
            else if (partIds[i] == 95)
            {
                RateCalculator.Coverage = partValues[i].Weight;
            }
            else if (partIds[i] == 155)
            {
                RateCalculator.Duration = partValues[i].Weight;
            }
            else if (partIds[i] == 99)
            {
                RateCalculator.PackageType = partValues[i].Level;
            }
            else if (partIds[i] == 94)
            {
                RateCalculator.MaxActivePins = partValues[i].Level;
            }
            else if (partIds[i] == 74)
            {
                RateCalculator.Length2 = partValues[i].Level;
            }
            else if (partIds[i] == 205)
            {
                RateCalculator.Diameter2 = partValues[i].Weight;
            }
        }
        // Returns 0 only for those three types; every other value, including unknown ones, passes.
        if (RateCalculator.PackageType == 299 || RateCalculator.PackageType == 297 || RateCalculator.PackageType == 300)
        {
            message = " Invalid package type ";
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Multiplies a fixed 2.1 by a Setting19 factor (global id 76) and an Environment factor from
    /// GetVariantFactor, and always returns 1. A Setting19 other than 262 or 249 gives 0 and a zero
    /// failureRate, unless mode is 1, which sets that factor to 1.
    /// </summary>
    private static int CalculateBaseRate(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        int i;
        double num = 0.0;
        double num2 = 0.0;
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 76)
            {
                RateCalculator.Setting19 = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
        }
        if (RateCalculator.Setting19 == 262)
        {
            num2 = 0.1;
        }
        else if (RateCalculator.Setting19 == 249)
        {
            num2 = 1.0;
        }
        num = RateCalculator.GetVariantFactor();
        if (mode == 1)
        {
            num2 = 1.0;
        }
        // Result 4 is always 0, and the fixed 2.1 is not reported in any slot.
        for (i = 0; i < resultCount; i++)
        {
            if (resultIds[i] == 5)
            {
                results[i] = num;
            }
            if (resultIds[i] == 6)
            {
                results[i] = num2;
            }
            if (resultIds[i] == 4)
            {
                results[i] = 0.0;
            }
        }
        // For Setting19 262 and Environment 235: 2.1 × 0.1 × 220 = 46.2, before Quantity and
        // Scale.
        failureRate = RateCalculator.Quantity * RateCalculator.Scale * 2.1 * num2 * num;
        return 1;
    }

    /// <summary>
    /// Same table as GetGradeRate; unlisted codes give 1.0.
    /// </summary>
    private static double GetVariantFactor()
    {
        double result = 1.0;
        switch (RateCalculator.Environment)
        {
            case 236:
                result = 0.5;
                break;
            case 237:
                result = 2.0;
                break;
            case 238:
                result = 4.0;
                break;
            case 241:
                result = 4.0;
                break;
            case 242:
                result = 6.0;
                break;
            case 230:
                result = 4.0;
                break;
            case 231:
                result = 5.0;
                break;
            case 233:
                result = 5.0;
                break;
            case 234:
                result = 8.0;
                break;
            case 232:
                result = 8.0;
                break;
            case 243:
                result = 0.5;
                break;
            case 239:
                result = 5.0;
                break;
            case 240:
                result = 12.0;
                break;
            case 235:
                result = 220.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Multiplies a base chosen by MaterialCode (global id 72, codes 403 to 414) by a temperature
    /// factor, a Grade factor and an Environment factor. Always returns 1.
    /// </summary>
    private static int CalculateLeakageLoss(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        int i;
        double num = 0.0;
        double num2 = 0.0;
        double num3 = 0.0;
        double num4 = 0.0;
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 52)
            {
                RateCalculator.Temperature = globalValues[i].Weight;
            }
            else if (globalIds[i] == 62)
            {
                RateCalculator.Grade = globalValues[i].Level;
            }
            else if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
            else if (globalIds[i] == 72)
            {
                RateCalculator.MaterialCode = globalValues[i].Level;
            }
        }
        // These separate ifs act as one lookup because the codes are distinct. An unlisted code
        // leaves the base at 0 and failureRate at zero.
        if (RateCalculator.MaterialCode == 403)
        {
            num = 0.0055;
        }
        if (RateCalculator.MaterialCode == 404)
        {
            num = 0.004;
        }
        if (RateCalculator.MaterialCode == 405)
        {
            num = 0.0025;
        }
        if (RateCalculator.MaterialCode == 406)
        {
            num = 0.013;
        }
        if (RateCalculator.MaterialCode == 407)
        {
            num = 0.013;
        }
        if (RateCalculator.MaterialCode == 408)
        {
            num = 0.0064;
        }
        if (RateCalculator.MaterialCode == 409)
        {
            num = 0.0033;
        }
        if (RateCalculator.MaterialCode == 410)
        {
            num = 0.017;
        }
        if (RateCalculator.MaterialCode == 411)
        {
            num = 0.017;
        }
        if (RateCalculator.MaterialCode == 412)
        {
            num = 0.0086;
        }
        if (RateCalculator.MaterialCode == 413)
        {
            num = 0.0013;
        }
        if (RateCalculator.MaterialCode == 414)
        {
            num = 0.00023;
        }
        // Computes exp(−2790 × (1/(T + 273) − 1/298)). This is 1.0 at Temperature 25 and about
        // 2.35 at 55, where 1/328 = 0.003049, the difference is −0.000307 and the exponent is
        // 0.856.
        num2 = -2790.0 * (1.0 / (RateCalculator.Temperature + 273.0) - 0.0033557046979865771);
        num2 = Math.Exp(num2);
        num4 = RateCalculator.GetFrequencyFactor();
        num3 = RateCalculator.GetGradeWeight();
        // Mode 1 resets the Grade and Environment factors but not the temperature factor.
        if (mode == 1)
        {
            num3 = 1.0;
            num4 = 1.0;
        }
        for (i = 0; i < resultCount; i++)
        {
            if (resultIds[i] == 7)
            {
                results[i] = num2;
            }
            if (resultIds[i] == 6)
            {
                results[i] = num4;
            }
            if (resultIds[i] == 5)
            {
                results[i] = num3;
            }
            if (resultIds[i] == 4)
            {
                results[i] = RateCalculator.Scale * num;
            }
        }
        failureRate = RateCalculator.Quantity * RateCalculator.Scale * num * num2 * num4 * num3;
        return 1;
    }

    /// <summary>
    /// Grade lookup; in CalculateLeakageLoss, Grade comes from global id 62. Unlisted codes give
    /// 1.0.
    /// </summary>
    private static double GetFrequencyFactor()
    {
        double result = 1.0;
        switch (RateCalculator.Grade)
        {
            case 257:
                result = 0.7;
                break;
            case 258:
                result = 1.0;
                break;
            case 259:
                result = 2.4;
                break;
            case 245:
                result = 5.5;
                break;
            case 260:
                result = 8.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Environment lookup with a default of 1.0. It equals GetGradeMultiplierA except for codes
    /// 230, 231, 233 and 234, which are lower here.
    /// </summary>
    private static double GetGradeWeight()
    {
        double result = 1.0;
        switch (RateCalculator.Environment)
        {
            case 236:
                result = 1.0;
                break;
            case 237:
                result = 2.0;
                break;
            case 238:
                result = 8.0;
                break;
            case 241:
                result = 5.0;
                break;
            case 242:
                result = 12.0;
                break;
            case 230:
                result = 4.0;
                break;
            case 231:
                result = 6.0;
                break;
            case 233:
                result = 6.0;
                break;
            case 234:
                result = 8.0;
                break;
            case 232:
                result = 17.0;
                break;
            case 243:
                result = 0.5;
                break;
            case 239:
                result = 9.0;
                break;
            case 240:
                result = 24.0;
                break;
            case 235:
                result = 450.0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Scales 0.013·Parameter48^0.23 (part id 194) by a Grade weight and an Environment factor, and
    /// always returns 1. Parameter48 1 gives 0.013, while 0 gives 0 and a zero failureRate.
    /// </summary>
    private static int CalculateThicknessLoss(int mode, int reserved, int partCount, int[] partIds, Reading[] partValues, int globalCount, int[] globalIds, Reading[] globalValues, int resultCount, int[] resultIds, ref double failureRate, double[] results)
    {
        int i;
        double num = 0.0;
        double num2 = 0.0;
        double num3 = 0.0;
        for (i = 0; i < globalCount; i++)
        {
            if (globalIds[i] == 81)
            {
                RateCalculator.Grade = globalValues[i].Level;
            }
            else if (globalIds[i] == 45)
            {
                RateCalculator.Environment = globalValues[i].Level;
            }
            else if (globalIds[i] == 0)
            {
                RateCalculator.Quantity = globalValues[i].Level;
            }
        }
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 194)
            {
                RateCalculator.Parameter48 = partValues[i].Weight;
            }
        }
        num = 0.013 * Math.Pow(RateCalculator.Parameter48, 0.23);
        num3 = RateCalculator.GetClassWeight();
        num2 = RateCalculator.GetGradeCostFactor();
        // Mode 1 leaves only the Parameter48 base.
        if (mode == 1)
        {
            num2 = 1.0;
            num3 = 1.0;
        }
        for (i = 0; i < resultCount; i++)
        {
            if (resultIds[i] == 6)
            {
                results[i] = num3;
            }
            if (resultIds[i] == 5)
            {
                results[i] = num2;
            }
            if (resultIds[i] == 4)
            {
                results[i] = RateCalculator.Scale * num;
            }
        }
        failureRate = RateCalculator.Quantity * RateCalculator.Scale * num * num3 * num2;
        return 1;
    }

    /// <summary>
    /// Returns 2.1 for Grade 245 and 1.0 otherwise; same shape as GetClassFactor2 with a different
    /// value.
    /// </summary>
    private static double GetClassWeight()
    {
        double result = 1.0;
        if (RateCalculator.Grade == 244)
        {
            result = 1.0;
        }
        else if (RateCalculator.Grade == 245)
        {
            result = 2.1;
        }
        return result;
    }

    /// <summary>
    /// Environment lookup with a default of 1.0; the largest value, 500, is for code 235.
    /// </summary>
    private static double GetGradeCostFactor()
    {
        double result = 1.0;
        switch (RateCalculator.Environment)
        {
            case 236:
                result = 1.0;
                break;
            case 237:
                result = 3.0;
                break;
            case 238:
                result = 10.0;
                break;
            case 241:
                result = 6.0;
                break;
            case 242:
                result = 16.0;
                break;
            case 230:
                result = 12.0;
                break;
            case 231:
                result = 17.0;
                break;
            case 233:
                result = 22.0;
                break;
            case 234:
                result = 28.0;
                break;
            case 232:
                result = 23.0;
                break;
            case 243:
                result = 0.5;
                break;
            case 239:
                result = 13.0;
                break;
            case 240:
                result = 32.0;
                break;
            case 235:
                result = 500.0;
                break;
        }
        return result;
    }
}
