/*
 * Computes failure rates for several families of parts from coded readings, and fills a
 * caller-supplied array with the separate factors behind each rate. Each Calculate method first
 * scans the variable readings and part readings by ID and copies the matches into static fields of
 * the class. Only then does it call lookup helpers that take no arguments and read those fields,
 * so the scans must run before the helpers. The rate is the product of Quantity, Scale, a base
 * rate and each factor, and mode 1 replaces the environment factor, and the quality or screening
 * factor where one exists, with 1.0. Two Validate methods load the same fields and return 0 with a
 * message for Parameter53 and Environment values that the film resistor and diode calculators have
 * no branch for or would divide by, and none of the shown methods resets a field whose ID is
 * missing from a call.
 */
using System;

internal partial class RateCalculator
{
    /// <summary>
    /// Computes one rate for the part family selected by PartType. It reads the inputs into shared
    /// fields, picks a base rate and two curve numbers from PartType, and multiplies them with the
    /// power, quality and environment factors. The result leaves through failureRate and factors,
    /// and the method returns 1 in every case, so the return value never signals a failure. The
    /// arrays must hold at least partCount, variableCount and factorCount elements, or the loops
    /// throw IndexOutOfRangeException.
    /// </summary>
    private static int CalculateFailureRate(int mode, int option, int partCount, int[] partIds, Reading[] partReadings, int variableCount, int[] variableIds, Reading[] variableReadings, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        // Every factor starts at 0.0. A PartType with no matching branch below leaves baseRate and
        // all factors at zero, so the failure rate comes out 0 even in mode 1, because mode 1
        // resets only two of the six factors.
        double baseRate = 0.0;
        double temperatureFactor = 0.0;
        double environmentFactor = 0.0;
        double powerFactor = 0.0;
        double voltageFactor = 0.0;
        double qualityFactor = 0.0;
        // Variable IDs map to fields as follows: 5 to Temperature, 8 to Parameter50 and 54 to
        // Parameter49, all from Weight; 57 to Grade, 45 to Environment and 0 to Quantity, all from
        // Level. If an ID appears twice, the later reading overwrites the earlier one. Unknown IDs
        // are ignored, and an ID that is absent leaves its field as it was.
        for (i = 0; i < variableCount; i++)
        {
            if (variableIds[i] == 5)
            {
                Temperature = variableReadings[i].Weight;
            }
            else
            {
                if (variableIds[i] == 8)
                {
                    Parameter50 = variableReadings[i].Weight;
                }
                else
                {
                    if (variableIds[i] == 54)
                    {
                        Parameter49 = variableReadings[i].Weight;
                    }
                    else
                    {
                        if (variableIds[i] == 57)
                        {
                            Grade = variableReadings[i].Level;
                        }
                        else
                        {
                            if (variableIds[i] == 45)
                            {
                                Environment = variableReadings[i].Level;
                            }
                            else
                            {
                                if (variableIds[i] == 0)
                                {
                                    Quantity = variableReadings[i].Level;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Only part ID 106 is used here. Its Level becomes PartType, and that field alone chooses
        // the branch of the chain below.
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 106)
            {
                PartType = partReadings[i].Level;
            }
        }
        // The branches differ only in base rate, in which temperature and voltage curve they use,
        // and in whether either factor is held at 1.0. Power, quality and environment are computed
        // the same way in every branch that matches. The chain is an else-if sequence, so at most
        // one branch runs for a given PartType.
        if (PartType == 338)
        {
            // 338 uses base 0.0017 with temperature curve 1 and voltage curve 2, the steeper
            // voltage curve.
            baseRate = 0.0017f;
            temperatureFactor = GetTemperatureFactor(1);
            voltageFactor = GetVoltageStressFactor(2);
            powerFactor = GetPowerStressFactor();
            qualityFactor = GetQualityFactor(Grade);
            environmentFactor = GetEnvironmentFactor(Environment);
        }
        else
        {
            // 339 receives exactly the same base rate and curves as 338, so the two codes give
            // identical results.
            if (PartType == 339)
            {
                baseRate = 0.0017f;
                temperatureFactor = GetTemperatureFactor(1);
                voltageFactor = GetVoltageStressFactor(2);
                powerFactor = GetPowerStressFactor();
                qualityFactor = GetQualityFactor(Grade);
                environmentFactor = GetEnvironmentFactor(Environment);
            }
            else
            {
                // These seven codes share base 0.0037, more than twice the 0.0017 above, with
                // temperature curve 2 and voltage curve 1.
                if (PartType == 340 || PartType == 341 || PartType == 342 || PartType == 343 || PartType == 344 || PartType == 360 || PartType == 361)
                {
                    baseRate = 0.0037f;
                    temperatureFactor = GetTemperatureFactor(2);
                    voltageFactor = GetVoltageStressFactor(1);
                    powerFactor = GetPowerStressFactor();
                    qualityFactor = GetQualityFactor(Grade);
                    environmentFactor = GetEnvironmentFactor(Environment);
                }
                else
                {
                    // 362 gets the same values as the seven-code group above it.
                    if (PartType == 362)
                    {
                        baseRate = 0.0037f;
                        temperatureFactor = GetTemperatureFactor(2);
                        voltageFactor = GetVoltageStressFactor(1);
                        powerFactor = GetPowerStressFactor();
                        qualityFactor = GetQualityFactor(Grade);
                        environmentFactor = GetEnvironmentFactor(Environment);
                    }
                    else
                    {
                        // 345 keeps curve-based voltage but holds the temperature factor at 1.0,
                        // so Temperature has no effect on its rate.
                        if (PartType == 345)
                        {
                            baseRate = 0.0037f;
                            temperatureFactor = 1.0;
                            voltageFactor = GetVoltageStressFactor(1);
                            powerFactor = GetPowerStressFactor();
                            qualityFactor = GetQualityFactor(Grade);
                            environmentFactor = GetEnvironmentFactor(Environment);
                        }
                        else
                        {
                            // 346 holds the voltage factor at 1.0, so Parameter50 has no effect.
                            // Temperature uses curve 1 with base 0.0019.
                            if (PartType == 346)
                            {
                                baseRate = 0.0019f;
                                temperatureFactor = GetTemperatureFactor(1);
                                voltageFactor = 1.0;
                                powerFactor = GetPowerStressFactor();
                                qualityFactor = GetQualityFactor(Grade);
                                environmentFactor = GetEnvironmentFactor(Environment);
                            }
                            else
                            {
                                // Base 0.0024 with temperature curve 2 and voltage curve 1. Code
                                // 359 in the next branch repeats these values exactly.
                                if (PartType == 347 || PartType == 348 || PartType == 354 || PartType == 355 || PartType == 356)
                                {
                                    baseRate = 0.0024f;
                                    temperatureFactor = GetTemperatureFactor(2);
                                    voltageFactor = GetVoltageStressFactor(1);
                                    powerFactor = GetPowerStressFactor();
                                    qualityFactor = GetQualityFactor(Grade);
                                    environmentFactor = GetEnvironmentFactor(Environment);
                                }
                                else
                                {
                                    if (PartType == 359)
                                    {
                                        baseRate = 0.0024f;
                                        temperatureFactor = GetTemperatureFactor(2);
                                        voltageFactor = GetVoltageStressFactor(1);
                                        powerFactor = GetPowerStressFactor();
                                        qualityFactor = GetQualityFactor(Grade);
                                        environmentFactor = GetEnvironmentFactor(Environment);
                                    }
                                    else
                                    {
                                        // Same base 0.0024 and temperature curve 2 as the previous
                                        // group, but with voltage curve 2, which grows faster with
                                        // Parameter50. Code 352 in the next branch repeats it.
                                        if (PartType == 349 || PartType == 350 || PartType == 351)
                                        {
                                            baseRate = 0.0024f;
                                            temperatureFactor = GetTemperatureFactor(2);
                                            voltageFactor = GetVoltageStressFactor(2);
                                            powerFactor = GetPowerStressFactor();
                                            qualityFactor = GetQualityFactor(Grade);
                                            environmentFactor = GetEnvironmentFactor(Environment);
                                        }
                                        else
                                        {
                                            if (PartType == 352)
                                            {
                                                baseRate = 0.0024f;
                                                temperatureFactor = GetTemperatureFactor(2);
                                                voltageFactor = GetVoltageStressFactor(2);
                                                powerFactor = GetPowerStressFactor();
                                                qualityFactor = GetQualityFactor(Grade);
                                                environmentFactor = GetEnvironmentFactor(Environment);
                                            }
                                            else
                                            {
                                                // 353 holds both the temperature and the voltage
                                                // factor at 1.0, so only Parameter49, Grade and
                                                // Environment change its rate.
                                                if (PartType == 353)
                                                {
                                                    baseRate = 0.0019f;
                                                    temperatureFactor = 1.0;
                                                    voltageFactor = 1.0;
                                                    powerFactor = GetPowerStressFactor();
                                                    qualityFactor = GetQualityFactor(Grade);
                                                    environmentFactor = GetEnvironmentFactor(Environment);
                                                }
                                                else
                                                {
                                                    // 357 and 358 use curve 1 for both temperature and
                                                    // voltage, with base 0.0024.
                                                    if (PartType == 357 || PartType == 358)
                                                    {
                                                        baseRate = 0.0024f;
                                                        temperatureFactor = GetTemperatureFactor(1);
                                                        voltageFactor = GetVoltageStressFactor(1);
                                                        powerFactor = GetPowerStressFactor();
                                                        qualityFactor = GetQualityFactor(Grade);
                                                        environmentFactor = GetEnvironmentFactor(Environment);
                                                    }
                                                    else
                                                    {
                                                        // 363 and 364 use curve 1 for both, with the higher
                                                        // base 0.0037. Any code not named anywhere in this
                                                        // chain falls through with every factor still 0.0.
                                                        if (PartType == 363 || PartType == 364)
                                                        {
                                                            baseRate = 0.0037f;
                                                            temperatureFactor = GetTemperatureFactor(1);
                                                            voltageFactor = GetVoltageStressFactor(1);
                                                            powerFactor = GetPowerStressFactor();
                                                            qualityFactor = GetQualityFactor(Grade);
                                                            environmentFactor = GetEnvironmentFactor(Environment);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Mode 1 overrides the environment and quality factors after they are computed. Both the
        // reported factor slots and the failure rate therefore see 1.0, and Grade and Environment
        // have no effect on the result in that mode.
        if (mode == 1)
        {
            environmentFactor = 1.0;
            qualityFactor = 1.0;
        }
        // Each slot of factors is filled according to the factor ID at the same index: 7 is
        // temperature, 9 voltage, 14 power, 6 quality, 5 environment and 4 the scaled base rate.
        // The checks are separate ifs, but each ID equals at most one constant, so a slot is
        // written at most once. Slots with other IDs keep whatever the caller put there.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 7)
            {
                factors[i] = temperatureFactor;
            }
            if (factorIds[i] == 9)
            {
                factors[i] = voltageFactor;
            }
            if (factorIds[i] == 14)
            {
                factors[i] = powerFactor;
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
                // The base-rate slot includes Scale but not Quantity, so it reports the rate of a
                // single part before the other factors apply.
                factors[i] = Scale * baseRate;
            }
        }
        // Example: Quantity 2, PartType 338, Temperature 25, Parameter50 0.5, Parameter49 0.5,
        // Grade 252 and Environment 237. The factors are base 0.0017, temperature 1.0, voltage
        // 1.498, power 0.763, quality 0.1 and environment 4.0. Their product is 2 × 0.0017 × 1.498
        // × 0.763 × 0.1 × 4 ≈ 0.001554, times Scale.
        failureRate = (double)Quantity * Scale * baseRate * temperatureFactor * voltageFactor * powerFactor * qualityFactor * environmentFactor;
        return 1;
    }

    /// <summary>
    /// Returns an exponential temperature factor from the shared Temperature field. Curve 1 and
    /// curve 2 differ only in slope, and any other curve number returns 1.0. The offset 0.0033557
    /// is about 1/298, so at Temperature 25 the exponent is near zero and both curves give about
    /// 1.0. At Temperature 75, 1/348 is 0.0028736 and the bracket is -0.00048214. That gives
    /// e^1.119 ≈ 3.06 for curve 1 and e^0.448 ≈ 1.56 for curve 2. Below 25 the factor falls under
    /// 1.
    /// </summary>
    private static double GetTemperatureFactor(int curve)
    {
        double result = 1.0;
        if (curve == 1)
        {
            result = -2320.9933851688525 * (1.0 / (Temperature + 273.0) - 0.0033557);
            result = Math.Exp(result);
        }
        else
        {
            if (curve == 2)
            {
                result = -928.397354067541 * (1.0 / (Temperature + 273.0) - 0.0033557);
                result = Math.Exp(result);
            }
        }
        return result;
    }

    /// <summary>
    /// Raises Parameter49 to the power 0.39: 0.5 gives 0.763, 1.0 gives 1.0 and 2.0 gives 1.31. A
    /// Parameter49 of 0 makes the factor 0, and with it the whole rate. Under Math.Pow a negative
    /// value with this fractional exponent gives NaN, which then spreads into failureRate. The
    /// initial 1.0 is always overwritten.
    /// </summary>
    private static double GetPowerStressFactor()
    {
        double result = 1.0;
        result = Math.Pow(Parameter49, 0.39);
        return result;
    }

    /// <summary>
    /// Curve 1 is 0.71·e^(1.1·Parameter50) and curve 2 is 0.54·e^(2.04·Parameter50). Any other
    /// curve number returns 1.0. At Parameter50 0 the curves start at 0.71 and 0.54. At 0.5 they
    /// reach 1.23 and 1.50, so curve 2 overtakes curve 1 as Parameter50 grows.
    /// </summary>
    private static double GetVoltageStressFactor(int curve)
    {
        double result = 1.0;
        if (curve == 1)
        {
            result = 0.71 * Math.Exp(Parameter50 * 1.1000000000000001);
        }
        else
        {
            if (curve == 2)
            {
                result = 0.54 * Math.Exp(Parameter50 * 2.04);
            }
        }
        return result;
    }

    /// <summary>
    /// Maps the code passed in, which every caller here gives as Grade, to a multiplier from 0.03
    /// for 246 up to 10.0 for 249. Both 254 and any code not listed give 1.0. The chain is else-if,
    /// so the first match decides.
    /// </summary>
    private static double GetQualityFactor(int qualityCode)
    {
        double result = 1.0;
        if (qualityCode == 246)
        {
            result = 0.03;
        }
        else
        {
            if (qualityCode == 252)
            {
                result = 0.1;
            }
            else
            {
                if (qualityCode == 253)
                {
                    result = 0.3;
                }
                else
                {
                    if (qualityCode == 254)
                    {
                        result = 1.0;
                    }
                    else
                    {
                        if (qualityCode == 256)
                        {
                            result = 3.0;
                        }
                        else
                        {
                            if (qualityCode == 249)
                            {
                                result = 10.0;
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Maps an Environment code to a multiplier. Codes outside the table, and 236 itself, give 1.0.
    /// The spread is wide: 243 gives 0.5 and 235 gives 1728.0, so a wrong code can move the rate by
    /// more than three orders of magnitude. The codes are not ordered by value; for example, 232
    /// gives 63.0 while 233 gives 31.0.
    /// </summary>
    private static double GetEnvironmentFactor(int environmentCode)
    {
        double result = 1.0;
        if (environmentCode == 236)
        {
            result = 1.0;
        }
        else
        {
            if (environmentCode == 237)
            {
                result = 4.0;
            }
            else
            {
                if (environmentCode == 238)
                {
                    result = 16.0;
                }
                else
                {
                    if (environmentCode == 241)
                    {
                        result = 12.0;
                    }
                    else
                    {
                        if (environmentCode == 242)
                        {
                            result = 42.0;
                        }
                        else
                        {
                            if (environmentCode == 230)
                            {
                                result = 18.0;
                            }
                            else
                            {
                                if (environmentCode == 231)
                                {
                                    result = 23.0;
                                }
                                else
                                {
                                    if (environmentCode == 233)
                                    {
                                        result = 31.0;
                                    }
                                    else
                                    {
                                        if (environmentCode == 234)
                                        {
                                            result = 43.0;
                                        }
                                        else
                                        {
                                            if (environmentCode == 232)
                                            {
                                                result = 63.0;
                                            }
                                            else
                                            {
                                                if (environmentCode == 243)
                                                {
                                                    result = 0.5;
                                                }
                                                else
                                                {
                                                    if (environmentCode == 239)
                                                    {
                                                        result = 37.0;
                                                    }
                                                    else
                                                    {
                                                        if (environmentCode == 240)
                                                        {
                                                            result = 87.0;
                                                        }
                                                        else
                                                        {
                                                            if (environmentCode == 235)
                                                            {
                                                                result = 1728.0;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Computes a rate from a base rate that depends on temperature and six lookup factors.
    /// Parameter53 must be exactly 85.0 or 125.0 for baseRate to be set. Any other value leaves
    /// baseRate at 0.0 and the rate at 0, and ValidateRatedTemperature reports that case as an
    /// error. The method returns 1 in every case.
    /// </summary>
    private static int CalculateFilmResistorRate(int mode, int option, int partCount, int[] partIds, Reading[] partReadings, int variableCount, int[] variableIds, Reading[] variableReadings, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        // Every local below is overwritten by a helper except baseRate, which stays 0.0 when
        // Parameter53 matches neither branch.
        double baseRate = 0.0;
        double humidityFactor = 0.0;
        double environmentFactor = 0.0;
        double contactFactor = 0.0;
        double resistanceFactor = 0.0;
        double partTypeFactor = 0.0;
        double screeningFactor = 0.0;
        // Variable IDs map as follows: 5 to Temperature, 7 to Parameter51 and 92 to Capacitance
        // from Weight; 86 to Insulation, 88 to ContactRating, 87 to Grade, 45 to Environment and 0
        // to Quantity from Level. Grade comes from ID 87 here, not from 57 as in
        // CalculateFailureRate, although both write the same field.
        for (i = 0; i < variableCount; i++)
        {
            if (variableIds[i] == 5)
            {
                Temperature = variableReadings[i].Weight;
            }
            else
            {
                if (variableIds[i] == 86)
                {
                    Insulation = variableReadings[i].Level;
                }
                else
                {
                    if (variableIds[i] == 7)
                    {
                        Parameter51 = variableReadings[i].Weight;
                    }
                    else
                    {
                        if (variableIds[i] == 88)
                        {
                            ContactRating = variableReadings[i].Level;
                        }
                        else
                        {
                            if (variableIds[i] == 92)
                            {
                                Capacitance = variableReadings[i].Weight;
                            }
                            else
                            {
                                if (variableIds[i] == 87)
                                {
                                    Grade = variableReadings[i].Level;
                                }
                                else
                                {
                                    if (variableIds[i] == 45)
                                    {
                                        Environment = variableReadings[i].Level;
                                    }
                                    else
                                    {
                                        if (variableIds[i] == 0)
                                        {
                                            Quantity = variableReadings[i].Level;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Part ID 187 sets Package and part ID 165 sets Parameter53 from Weight. Parameter53 picks
        // the temperature slope below.
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 187)
            {
                Package = partReadings[i].Level;
            }
            else
            {
                if (partIds[i] == 165)
                {
                    Parameter53 = partReadings[i].Weight;
                }
            }
        }
        // Both branches share the 0.0059 multiplier and the offset 0.003355704697986577, which is
        // 1/298. At Temperature 25 either branch therefore gives exactly 0.0059. They differ only
        // in slope. At Temperature 75 the bracket is -0.00048214, giving 0.0059·e^1.063 ≈ 0.0171
        // for 85.0 and 0.0059·e^0.951 ≈ 0.0153 for 125.0. The comparisons are exact, so 85.0001
        // matches neither. The two ifs cannot both match, since Parameter53 has only one value.
        if (Parameter53 == 85.0)
        {
            baseRate = -2204.94371591041 * (1.0 / (Temperature + 273.0) - 0.003355704697986577);
            baseRate = 0.0059 * Math.Exp(baseRate);
        }
        if (Parameter53 == 125.0)
        {
            baseRate = -1972.8443773935246 * (1.0 / (Temperature + 273.0) - 0.003355704697986577);
            baseRate = 0.0059 * Math.Exp(baseRate);
        }
        // These helpers take no arguments and read the fields filled above, so the calls must stay
        // after both loops. None of them writes a field, so their order among themselves does not
        // change the result.
        humidityFactor = GetHumidityFactor();
        contactFactor = GetContactRatingFactor();
        resistanceFactor = GetResistanceFactor();
        screeningFactor = GetScreeningFactor();
        environmentFactor = GetPackageEnvironmentFactor();
        partTypeFactor = GetPartTypeFactor();
        // In mode 1 the environment and screening factors become 1.0, while the humidity, contact,
        // resistance and part-type factors stay as computed.
        if (mode == 1)
        {
            environmentFactor = 1.0;
            screeningFactor = 1.0;
        }
        // Factor IDs map as follows: 31 humidity, 12 contact, 32 resistance, 6 screening, 5
        // environment, 11 part type and 4 the base rate times Scale. ID 6 carries the screening
        // factor here, where CalculateFailureRate puts its quality factor. Slots with other IDs
        // are left untouched.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 31)
            {
                factors[i] = humidityFactor;
            }
            if (factorIds[i] == 12)
            {
                factors[i] = contactFactor;
            }
            if (factorIds[i] == 32)
            {
                factors[i] = resistanceFactor;
            }
            if (factorIds[i] == 6)
            {
                factors[i] = screeningFactor;
            }
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 11)
            {
                factors[i] = partTypeFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = Scale * baseRate;
            }
        }
        // Example: Quantity 1, Temperature 25, Parameter53 85 (base 0.0059), Insulation 539 with
        // Parameter51 0.4 (1.284), ContactRating 548 (1.0), Grade 252 with Capacitance 5
        // (resistance 0.5, screening 0.1), Environment 237 (2.0) and Package 551 (1.0). The
        // product is 0.0059 × 1.284 × 0.5 × 0.1 × 2 ≈ 0.000758, times Scale.
        failureRate = (double)Quantity * Scale * baseRate * humidityFactor * contactFactor * resistanceFactor * screeningFactor * environmentFactor * partTypeFactor;
        return 1;
    }

    /// <summary>
    /// Maps ContactRating to a value from 1.0 to 8.0. Both 548 and any unknown code give 1.0. The
    /// codes are not in value order: 540 gives 4.25, 541 gives 2.0 and 544 gives the largest value,
    /// 8.0.
    /// </summary>
    private static double GetContactRatingFactor()
    {
        double result = 1.0;
        if (ContactRating == 548)
        {
            result = 1.0;
        }
        else
        {
            if (ContactRating == 546)
            {
                result = 1.5;
            }
            else
            {
                if (ContactRating == 547)
                {
                    result = 1.75;
                }
                else
                {
                    if (ContactRating == 541)
                    {
                        result = 2.0;
                    }
                    else
                    {
                        if (ContactRating == 543)
                        {
                            result = 2.5;
                        }
                        else
                        {
                            if (ContactRating == 545)
                            {
                                result = 3.0;
                            }
                            else
                            {
                                if (ContactRating == 540)
                                {
                                    result = 4.25;
                                }
                                else
                                {
                                    if (ContactRating == 542)
                                    {
                                        result = 5.5;
                                    }
                                    else
                                    {
                                        if (ContactRating == 544)
                                        {
                                            result = 8.0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Computes e raised to the square of Parameter51 divided by 0.8, 0.4 or 0.2 for Insulation
    /// 539, 537 or 538. Any other code, or a Parameter51 of 0, gives 1.0. With Parameter51 0.4 the
    /// three codes give e^0.25 ≈ 1.28, e^1 ≈ 2.72 and e^4 ≈ 54.6. The factor grows very fast: 538
    /// with 0.6 gives e^9 ≈ 8103. The ifs are not chained, but the codes differ, so at most one
    /// applies.
    /// </summary>
    private static double GetHumidityFactor()
    {
        double result = 1.0;
        if (Insulation == 539)
        {
            result = Math.Exp(Math.Pow(Parameter51 / 0.8, 2.0));
        }
        if (Insulation == 537)
        {
            result = Math.Exp(Math.Pow(Parameter51 / 0.4, 2.0));
        }
        if (Insulation == 538)
        {
            result = Math.Exp(Math.Pow(Parameter51 / 0.2, 2.0));
        }
        return result;
    }

    /// <summary>
    /// Maps Grade to a screening multiplier from 0.1 to 2.9, with unknown codes giving 1.0. It
    /// reads the same Grade field that is passed to GetQualityFactor, but uses its own table: 249
    /// gives 2.9 here and 10.0 there, and 256 gives 1.5 here and 3.0 there. Codes 255 and 256 share
    /// 1.5.
    /// </summary>
    private static double GetScreeningFactor()
    {
        double result = 1.0;
        if (Grade == 252)
        {
            result = 0.1;
        }
        else
        {
            if (Grade == 253)
            {
                result = 0.3;
            }
            else
            {
                if (Grade == 263)
                {
                    result = 0.45;
                }
                else
                {
                    if (Grade == 264)
                    {
                        result = 0.6;
                    }
                    else
                    {
                        if (Grade == 254)
                        {
                            result = 1.0;
                        }
                        else
                        {
                            if (Grade == 255)
                            {
                                result = 1.5;
                            }
                            else
                            {
                                if (Grade == 256)
                                {
                                    result = 1.5;
                                }
                                else
                                {
                                    if (Grade == 249)
                                    {
                                        result = 2.9;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Environment table for CalculateFilmResistorRate, with values from 0.5 for 243 to 66.0 for
    /// 240. Code 235 is not listed, so it falls to the default 1.0, as does any other unlisted
    /// code.
    /// </summary>
    private static double GetPackageEnvironmentFactor()
    {
        double result = 1.0;
        if (Environment == 236)
        {
            result = 1.0;
        }
        else
        {
            if (Environment == 237)
            {
                result = 2.0;
            }
            else
            {
                if (Environment == 238)
                {
                    result = 15.0;
                }
                else
                {
                    if (Environment == 241)
                    {
                        result = 8.0;
                    }
                    else
                    {
                        if (Environment == 242)
                        {
                            result = 27.0;
                        }
                        else
                        {
                            if (Environment == 230)
                            {
                                result = 7.0;
                            }
                            else
                            {
                                if (Environment == 231)
                                {
                                    result = 9.0;
                                }
                                else
                                {
                                    if (Environment == 233)
                                    {
                                        result = 11.0;
                                    }
                                    else
                                    {
                                        if (Environment == 234)
                                        {
                                            result = 12.0;
                                        }
                                        else
                                        {
                                            if (Environment == 232)
                                            {
                                                result = 46.0;
                                            }
                                            else
                                            {
                                                if (Environment == 243)
                                                {
                                                    result = 0.5;
                                                }
                                                else
                                                {
                                                    if (Environment == 239)
                                                    {
                                                        result = 25.0;
                                                    }
                                                    else
                                                    {
                                                        if (Environment == 240)
                                                        {
                                                            result = 66.0;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }


    /// <summary>
    /// Scales with the Capacitance reading, using one set of ranges for Grade 249 and another for
    /// every other Grade.
    /// </summary>
    private static double GetResistanceFactor()
    {
        double result = 1.0;
        // For Grade 249 the factor is 1.0 below 10, Capacitance/10 from 10 to 1000, and
        // (Capacitance/100)^2 above that. The pieces meet at 10, where both give 1.0, and at 1000,
        // where both give 100. A Capacitance of exactly 1000 takes the linear branch first.
        // Example: 5000 gives 50^2 = 2500.
        if (Grade == 249)
        {
            if (Capacitance < 10.0)
            {
                result = 1.0;
            }
            else
            {
                if (Capacitance >= 10.0 && Capacitance <= 1000.0)
                {
                    result = Capacitance / 10.0;
                }
                else
                {
                    if (Capacitance >= 1000.0)
                    {
                        result = Math.Pow(Capacitance / 100.0, 2.0);
                    }
                }
            }
        }
        else
        {
            // Any other Grade uses 0.1 below 1 and Capacitance/10 from 1 up. The two pieces meet
            // at 0.1 when Capacitance is 1, and 50 gives 5.0. A NaN Capacitance fails every
            // comparison and leaves the initial 1.0 in either half.
            if (Capacitance < 1.0)
            {
                result = 0.1;
            }
            else
            {
                if (Capacitance >= 1.0)
                {
                    result = Capacitance / 10.0;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Maps Package to a multiplier. Every code from 549 through 588 has an entry, and codes
    /// outside that range fall to 1.0. Values run from 1.0 for 551, 567 and 580 up to 100.0 for 562
    /// and 565. Neighbouring codes can differ by an order of magnitude, so a Package reading off by
    /// one can change the rate greatly.
    /// </summary>
    private static double GetPartTypeFactor()
    {
        double result = 1.0;
        if (Package == 549)
        {
            result = 4.0;
        }
        else
        {
            if (Package == 550)
            {
                result = 6.0;
            }
            else
            {
                if (Package == 551)
                {
                    result = 1.0;
                }
                else
                {
                    if (Package == 552)
                    {
                        result = 4.0;
                    }
                    else
                    {
                        if (Package == 553)
                        {
                            result = 7.0;
                        }
                        else
                        {
                            if (Package == 554)
                            {
                                result = 7.0;
                            }
                            else
                            {
                                if (Package == 555)
                                {
                                    result = 3.0;
                                }
                                else
                                {
                                    if (Package == 556)
                                    {
                                        result = 5.0;
                                    }
                                    else
                                    {
                                        if (Package == 557)
                                        {
                                            result = 6.0;
                                        }
                                        else
                                        {
                                            if (Package == 558)
                                            {
                                                result = 5.0;
                                            }
                                            else
                                            {
                                                if (Package == 559)
                                                {
                                                    result = 5.0;
                                                }
                                                else
                                                {
                                                    if (Package == 560)
                                                    {
                                                        result = 2.0;
                                                    }
                                                    else
                                                    {
                                                        if (Package == 561)
                                                        {
                                                            result = 6.0;
                                                        }
                                                        else
                                                        {
                                                            if (Package == 562)
                                                            {
                                                                result = 100.0;
                                                            }
                                                            else
                                                            {
                                                                if (Package == 563)
                                                                {
                                                                    result = 10.0;
                                                                }
                                                                else
                                                                {
                                                                    if (Package == 564)
                                                                    {
                                                                        result = 10.0;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (Package == 565)
                                                                        {
                                                                            result = 100.0;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (Package == 566)
                                                                            {
                                                                                result = 6.0;
                                                                            }
                                                                            else
                                                                            {
                                                                                if (Package == 567)
                                                                                {
                                                                                    result = 1.0;
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (Package == 568)
                                                                                    {
                                                                                        result = 25.0;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (Package == 569)
                                                                                        {
                                                                                            result = 25.0;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (Package == 570)
                                                                                            {
                                                                                                result = 6.0;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (Package == 571)
                                                                                                {
                                                                                                    result = 10.0;
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (Package == 572)
                                                                                                    {
                                                                                                        result = 9.0;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (Package == 573)
                                                                                                        {
                                                                                                            result = 10.0;
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (Package == 574)
                                                                                                            {
                                                                                                                result = 5.0;
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (Package == 575)
                                                                                                                {
                                                                                                                    result = 5.0;
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (Package == 576)
                                                                                                                    {
                                                                                                                        result = 20.0;
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (Package == 577)
                                                                                                                        {
                                                                                                                            result = 5.0;
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (Package == 578)
                                                                                                                            {
                                                                                                                                result = 3.0;
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (Package == 579)
                                                                                                                                {
                                                                                                                                    result = 3.0;
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if (Package == 580)
                                                                                                                                    {
                                                                                                                                        result = 1.0;
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        if (Package == 581)
                                                                                                                                        {
                                                                                                                                            result = 2.0;
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if (Package == 582)
                                                                                                                                            {
                                                                                                                                                result = 3.0;
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                if (Package == 583)
                                                                                                                                                {
                                                                                                                                                    result = 2.0;
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                {
                                                                                                                                                    if (Package == 584)
                                                                                                                                                    {
                                                                                                                                                        result = 2.0;
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                    {
                                                                                                                                                        if (Package == 585)
                                                                                                                                                        {
                                                                                                                                                            result = 7.0;
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                        {
                                                                                                                                                            if (Package == 586)
                                                                                                                                                            {
                                                                                                                                                                result = 12.0;
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                            {
                                                                                                                                                                if (Package == 587)
                                                                                                                                                                {
                                                                                                                                                                    result = 10.0;
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                {
                                                                                                                                                                    if (Package == 588)
                                                                                                                                                                    {
                                                                                                                                                                        result = 5.0;
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Loads the same variable and part fields as CalculateFilmResistorRate, with the same IDs. It
    /// then accepts only Parameter53 values of exactly 85.0 or 125.0, the two values that method's
    /// base-rate branches handle. On rejection it sets errorMessage and returns 0. On success it
    /// returns 1 and leaves errorMessage unchanged. Because the loops write shared fields, calling
    /// it changes the values a later calculator call sees for any ID that call does not supply.
    /// </summary>
    private static int ValidateRatedTemperature(int mode, int option, int partCount, int[] partIds, Reading[] partReadings, int variableCount, int[] variableIds, Reading[] variableReadings, ref string errorMessage)
    {
        for (int i = 0; i < variableCount; i++)
        {
            if (variableIds[i] == 5)
            {
                Temperature = variableReadings[i].Weight;
            }
            else
            {
                if (variableIds[i] == 86)
                {
                    Insulation = variableReadings[i].Level;
                }
                else
                {
                    if (variableIds[i] == 7)
                    {
                        Parameter51 = variableReadings[i].Weight;
                    }
                    else
                    {
                        if (variableIds[i] == 88)
                        {
                            ContactRating = variableReadings[i].Level;
                        }
                        else
                        {
                            if (variableIds[i] == 92)
                            {
                                Capacitance = variableReadings[i].Weight;
                            }
                            else
                            {
                                if (variableIds[i] == 87)
                                {
                                    Grade = variableReadings[i].Level;
                                }
                                else
                                {
                                    if (variableIds[i] == 45)
                                    {
                                        Environment = variableReadings[i].Level;
                                    }
                                    else
                                    {
                                        if (variableIds[i] == 0)
                                        {
                                            Quantity = variableReadings[i].Level;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        for (int i = 0; i < partCount; i++)
        {
            if (partIds[i] == 187)
            {
                Package = partReadings[i].Level;
            }
            else
            {
                if (partIds[i] == 165)
                {
                    Parameter53 = partReadings[i].Weight;
                }
            }
        }
        // The comparison is exact, so a value such as 85.5 is rejected. If part ID 165 is absent,
        // Parameter53 keeps whatever value it held before, and that earlier value is what gets
        // tested.
        if (Parameter53 != 85.0 && Parameter53 != 125.0)
        {
            errorMessage = " Rated Temp.0 must be 85 or 125 ";
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Multiplies a base rate chosen by material by a temperature ratio and an environment factor.
    /// MaterialCode 528, 530 and 529 give 20, 30 and 80. Any other code leaves baseRate at 0.0,
    /// which makes the rate 0. The method returns 1 in every case.
    /// </summary>
    private static int CalculateDiodeRate(int mode, int option, int partCount, int[] partIds, Reading[] partReadings, int variableCount, int[] variableIds, Reading[] variableReadings, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double temperatureRatio = 0.0;
        double environmentFactor = 0.0;
        // Only three variable IDs are read here: 5 sets Temperature, 45 sets Environment and 0
        // sets Quantity.
        for (i = 0; i < variableCount; i++)
        {
            if (variableIds[i] == 5)
            {
                Temperature = variableReadings[i].Weight;
            }
            else
            {
                if (variableIds[i] == 45)
                {
                    Environment = variableReadings[i].Level;
                }
                else
                {
                    if (variableIds[i] == 0)
                    {
                        Quantity = variableReadings[i].Level;
                    }
                }
            }
        }
        // Part ID 166 sets MaterialCode and part ID 165 sets Parameter53 from Weight. Parameter53
        // is the divisor of the ratio below.
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 166)
            {
                MaterialCode = partReadings[i].Level;
            }
            else
            {
                if (partIds[i] == 165)
                {
                    Parameter53 = partReadings[i].Weight;
                }
            }
        }
        if (MaterialCode == 528)
        {
            baseRate = 20.0;
        }
        else
        {
            if (MaterialCode == 530)
            {
                baseRate = 30.0;
            }
            else
            {
                if (MaterialCode == 529)
                {
                    baseRate = 80.0;
                }
            }
        }
        // The ratio Temperature / Parameter53 is floored at 0.5. For example, Temperature 60 with
        // Parameter53 100 gives 0.6, while 40 gives 0.4 and is raised to 0.5. If Parameter53 is 0,
        // a positive Temperature gives infinity, which passes the second test. Zero over zero
        // gives NaN, which fails both tests and leaves the ratio at 0.0.
        // ValidateEnvironmentAndTemperature rejects a Parameter53 of 0.
        if (Temperature / Parameter53 <= 0.5)
        {
            temperatureRatio = 0.5;
        }
        else
        {
            if (Temperature / Parameter53 > 0.5)
            {
                temperatureRatio = Temperature / Parameter53;
            }
        }
        // The diode environment table is read here, and mode 1 then replaces its value with 1.0.
        // The ratio and base rate are not affected by mode.
        environmentFactor = GetDiodeEnvironmentFactor();
        if (mode == 1)
        {
            environmentFactor = 1.0;
        }
        // Factor ID 7 receives the temperature ratio, in the slot that CalculateFailureRate uses
        // for its exponential temperature factor. ID 5 receives the environment factor and ID 4
        // the base rate times Scale.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 7)
            {
                factors[i] = temperatureRatio;
            }
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = Scale * baseRate;
            }
        }
        // Example: Quantity 1, MaterialCode 530, ratio 0.6 and Environment 237 (2.0) give 1 × 30 ×
        // 0.6 × 2 = 36, times Scale.
        failureRate = (double)Quantity * Scale * baseRate * temperatureRatio * environmentFactor;
        return 1;
    }

    /// <summary>
    /// Environment table for the diode calculation, with values from 0.5 for 243 to 38.0 for 240.
    /// Code 235 has no entry and falls to 1.0; ValidateEnvironmentAndTemperature rejects that code.
    /// </summary>
    private static double GetDiodeEnvironmentFactor()
    {
        double result = 1.0;
        if (Environment == 236)
        {
            result = 1.0;
        }
        else
        {
            if (Environment == 237)
            {
                result = 2.0;
            }
            else
            {
                if (Environment == 238)
                {
                    result = 12.0;
                }
                else
                {
                    if (Environment == 241)
                    {
                        result = 7.0;
                    }
                    else
                    {
                        if (Environment == 242)
                        {
                            result = 18.0;
                        }
                        else
                        {
                            if (Environment == 230)
                            {
                                result = 5.0;
                            }
                            else
                            {
                                if (Environment == 231)
                                {
                                    result = 8.0;
                                }
                                else
                                {
                                    if (Environment == 233)
                                    {
                                        result = 16.0;
                                    }
                                    else
                                    {
                                        if (Environment == 234)
                                        {
                                            result = 25.0;
                                        }
                                        else
                                        {
                                            if (Environment == 232)
                                            {
                                                result = 26.0;
                                            }
                                            else
                                            {
                                                if (Environment == 243)
                                                {
                                                    result = 0.5;
                                                }
                                                else
                                                {
                                                    if (Environment == 239)
                                                    {
                                                        result = 14.0;
                                                    }
                                                    else
                                                    {
                                                        if (Environment == 240)
                                                        {
                                                            result = 38.0;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Loads the same variable and part fields as CalculateDiodeRate, with the same IDs. It rejects
    /// Environment 235 and a Parameter53 of 0, setting errorMessage and returning 0; otherwise it
    /// returns 1. Environment is checked first, so an input with both problems reports only the
    /// environment message.
    /// </summary>
    private static int ValidateEnvironmentAndTemperature(int mode, int option, int partCount, int[] partIds, Reading[] partReadings, int variableCount, int[] variableIds, Reading[] variableReadings, ref string errorMessage)
    {
        for (int i = 0; i < variableCount; i++)
        {
            if (variableIds[i] == 5)
            {
                Temperature = variableReadings[i].Weight;
            }
            else
            {
                if (variableIds[i] == 45)
                {
                    Environment = variableReadings[i].Level;
                }
                else
                {
                    if (variableIds[i] == 0)
                    {
                        Quantity = variableReadings[i].Level;
                    }
                }
            }
        }
        for (int i = 0; i < partCount; i++)
        {
            if (partIds[i] == 166)
            {
                MaterialCode = partReadings[i].Level;
            }
            else
            {
                if (partIds[i] == 165)
                {
                    Parameter53 = partReadings[i].Weight;
                }
            }
        }
        // Code 235 is the one Environment value absent from the diode environment table.
        if (Environment == 235)
        {
            errorMessage = " Invalid environment ";
            return 0;
        }
        // A Parameter53 of 0 would be the divisor of the diode temperature ratio. Only exact zero
        // is caught here; negative values pass.
        if (Parameter53 == 0.0)
        {
            errorMessage = " Invalid rated temperature ";
            return 0;
        }
        return 1;
    }



    /// <summary>
    /// Needs no part readings. The base rate is the constant 0.029, and only Grade, Environment and
    /// Quantity vary. The method returns 1 in every case, and partCount and partReadings are not
    /// read.
    /// </summary>
    private static int CalculateSimpleRate(int mode, int option, int partCount, int[] partIds, Reading[] partReadings, int variableCount, int[] variableIds, Reading[] variableReadings, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double environmentFactor = 0.0;
        double qualityFactor = 0.0;
        // Grade is read from variable ID 85 here, where the other calculators use 57 and 87.
        // Environment and Quantity come from the same IDs as elsewhere.
        for (i = 0; i < variableCount; i++)
        {
            if (variableIds[i] == 85)
            {
                Grade = variableReadings[i].Level;
            }
            else
            {
                if (variableIds[i] == 45)
                {
                    Environment = variableReadings[i].Level;
                }
                else
                {
                    if (variableIds[i] == 0)
                    {
                        Quantity = variableReadings[i].Level;
                    }
                }
            }
        }
        // Example: Grade 245 (1.9), Environment 238 (12.0) and Quantity 1 give 0.029 × 1.9 × 12 ≈
        // 0.661, times Scale. In mode 1 the same input gives 0.029 times Scale.
        baseRate = 0.029;
        qualityFactor = GetSimpleQualityFactor();
        environmentFactor = GetSimpleEnvironmentFactor();
        if (mode == 1)
        {
            environmentFactor = 1.0;
            qualityFactor = 1.0;
        }
        // Factor ID 6 receives quality, ID 5 environment and ID 4 the base rate times Scale. Other
        // IDs leave their slots untouched.
        for (i = 0; i < factorCount; i++)
        {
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
                factors[i] = Scale * baseRate;
            }
        }
        failureRate = (double)Quantity * Scale * baseRate * qualityFactor * environmentFactor;
        return 1;
    }

    /// <summary>
    /// Grade 245 gives 1.9. Grade 244, and every other value, gives 1.0, so only 245 raises the
    /// rate.
    /// </summary>
    private static double GetSimpleQualityFactor()
    {
        double result = 1.0;
        if (Grade == 245)
        {
            result = 1.9;
        }
        else
        {
            if (Grade == 244)
            {
                result = 1.0;
            }
        }
        return result;
    }

    /// <summary>
    /// Environment table for the constant-base calculation. It is the only table here apart from
    /// GetEnvironmentFactor and the connector table that lists 235, which maps to 590.0. Unlisted
    /// codes give 1.0.
    /// </summary>
    private static double GetSimpleEnvironmentFactor()
    {
        double result = 1.0;
        if (Environment == 236)
        {
            result = 1.0;
        }
        else
        {
            if (Environment == 237)
            {
                result = 3.0;
            }
            else
            {
                if (Environment == 238)
                {
                    result = 12.0;
                }
                else
                {
                    if (Environment == 241)
                    {
                        result = 6.0;
                    }
                    else
                    {
                        if (Environment == 242)
                        {
                            result = 17.0;
                        }
                        else
                        {
                            if (Environment == 230)
                            {
                                result = 12.0;
                            }
                            else
                            {
                                if (Environment == 231)
                                {
                                    result = 19.0;
                                }
                                else
                                {
                                    if (Environment == 233)
                                    {
                                        result = 21.0;
                                    }
                                    else
                                    {
                                        if (Environment == 234)
                                        {
                                            result = 32.0;
                                        }
                                        else
                                        {
                                            if (Environment == 232)
                                            {
                                                result = 23.0;
                                            }
                                            else
                                            {
                                                if (Environment == 243)
                                                {
                                                    result = 0.4;
                                                }
                                                else
                                                {
                                                    if (Environment == 239)
                                                    {
                                                        result = 12.0;
                                                    }
                                                    else
                                                    {
                                                        if (Environment == 240)
                                                        {
                                                            result = 33.0;
                                                        }
                                                        else
                                                        {
                                                            if (Environment == 235)
                                                            {
                                                                result = 590.0;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Computes a rate from a base rate that rises steeply with temperature, a power factor from
    /// PowerLevel, a material factor from MaterialCode and Parameter54, and an environment factor.
    /// MaterialCode values other than 531 and 532, or a PowerLevel above 4, leave their factor at
    /// 0.0 and the rate at 0. The method returns 1 in every case.
    /// </summary>
    private static int CalculateConnectorRate(int mode, int option, int partCount, int[] partIds, Reading[] partReadings, int variableCount, int[] variableIds, Reading[] variableReadings, int factorCount, int[] factorIds, ref double failureRate, double[] factors)
    {
        int i = 0;
        double baseRate = 0.0;
        double materialFactor = 0.0;
        double environmentFactor = 0.0;
        double powerFactor = 0.0;
        // Only variable IDs 5, 45 and 0 are read, setting Temperature, Environment and Quantity.
        for (i = 0; i < variableCount; i++)
        {
            if (variableIds[i] == 5)
            {
                Temperature = variableReadings[i].Weight;
            }
            else
            {
                if (variableIds[i] == 45)
                {
                    Environment = variableReadings[i].Level;
                }
                else
                {
                    if (variableIds[i] == 0)
                    {
                        Quantity = variableReadings[i].Level;
                    }
                }
            }
        }
        // Part ID 169 sets MaterialCode, 168 sets Parameter54 and 167 sets PowerLevel, all from
        // Level.
        for (i = 0; i < partCount; i++)
        {
            if (partIds[i] == 169)
            {
                MaterialCode = partReadings[i].Level;
            }
            else
            {
                if (partIds[i] == 168)
                {
                    Parameter54 = partReadings[i].Level;
                }
                else
                {
                    if (partIds[i] == 167)
                    {
                        PowerLevel = partReadings[i].Level;
                    }
                }
            }
        }
        // Adds 40 to the shared Temperature field itself rather than to a local, so Temperature
        // holds the shifted value after this method returns. The base rate below uses the shifted
        // value.
        Temperature += 40.0;
        // The inner term is raised to the 8.5th power, so the base rate climbs sharply with
        // temperature. Example: a reading of 25 becomes 65; then 338/334 = 1.01198, and
        // 1.01198^8.5 ≈ 1.1065. e^1.1065 ≈ 3.024, and 0.00535 × 3.024 ≈ 0.0162.
        baseRate = 0.00535 * Math.Exp(Math.Pow((Temperature + 273.0) / 334.0, 8.5));
        // PowerLevel 2 or below, including 0 and negative values, gives 1.4. Level 3 gives 2.5 and
        // level 4 gives 3.2. Anything above 4 leaves the factor at 0.0.
        if (PowerLevel <= 2)
        {
            powerFactor = 1.4;
        }
        else
        {
            if (PowerLevel == 3)
            {
                powerFactor = 2.5;
            }
            else
            {
                if (PowerLevel == 4)
                {
                    powerFactor = 3.2;
                }
            }
        }
        // For MaterialCode 532 the factor steps down from 2.0 to 1.5 to 1.0 as Parameter54 moves
        // through 8 or less, 9 to 17, and 18 or more. The steps are tested in that order, so the
        // first range that fits wins.
        if (MaterialCode == 532)
        {
            if (Parameter54 <= 8.0)
            {
                materialFactor = 2.0;
            }
            else
            {
                if (Parameter54 >= 9.0 && Parameter54 <= 17.0)
                {
                    materialFactor = 1.5;
                }
                else
                {
                    if (Parameter54 >= 18.0)
                    {
                        materialFactor = 1.0;
                    }
                }
            }
        }
        else
        {
            // MaterialCode 531 uses the same Parameter54 ranges at 1.5 times the 532 values: 3.0,
            // 2.25 and 1.5. Any other MaterialCode leaves the factor at 0.0.
            if (MaterialCode == 531)
            {
                if (Parameter54 <= 8.0)
                {
                    materialFactor = 3.0;
                }
                else
                {
                    if (Parameter54 >= 9.0 && Parameter54 <= 17.0)
                    {
                        materialFactor = 2.25;
                    }
                    else
                    {
                        if (Parameter54 >= 18.0)
                        {
                            materialFactor = 1.5;
                        }
                    }
                }
            }
        }
        // Mode 1 replaces only the environment factor here, since this calculation has no quality
        // or screening factor.
        environmentFactor = GetConnectorEnvironmentFactor();
        if (mode == 1)
        {
            environmentFactor = 1.0;
        }
        // Factor ID 41 receives the material factor, 33 the power factor, 5 environment and 4 the
        // base rate times Scale. These are different IDs from the ones CalculateFailureRate uses
        // for its power factor.
        for (i = 0; i < factorCount; i++)
        {
            if (factorIds[i] == 41)
            {
                factors[i] = materialFactor;
            }
            if (factorIds[i] == 33)
            {
                factors[i] = powerFactor;
            }
            if (factorIds[i] == 5)
            {
                factors[i] = environmentFactor;
            }
            if (factorIds[i] == 4)
            {
                factors[i] = Scale * baseRate;
            }
        }
        // Example: Quantity 1, a Temperature reading of 25 (base 0.0162), PowerLevel 3 (2.5),
        // MaterialCode 532 with Parameter54 10 (1.5) and Environment 237 (2.0). The product is
        // 0.0162 × 2.5 × 1.5 × 2 ≈ 0.121, times Scale.
        failureRate = (double)Quantity * Scale * baseRate * materialFactor * powerFactor * environmentFactor;
        return 1;
    }

    /// <summary>
    /// Environment table for the connector calculation. It matches the diode table except for 230,
    /// 231 and 240, which give 4.0, 6.0 and 36.0 here, and it adds 235 at 680.0. Unlisted codes
    /// give 1.0.
    /// </summary>
    private static double GetConnectorEnvironmentFactor()
    {
        double result = 1.0;
        if (Environment == 236)
        {
            result = 1.0;
        }
        else
        {
            if (Environment == 237)
            {
                result = 2.0;
            }
            else
            {
                if (Environment == 238)
                {
                    result = 12.0;
                }
                else
                {
                    if (Environment == 241)
                    {
                        result = 7.0;
                    }
                    else
                    {
                        if (Environment == 242)
                        {
                            result = 18.0;
                        }
                        else
                        {
                            if (Environment == 230)
                            {
                                result = 4.0;
                            }
                            else
                            {
                                if (Environment == 231)
                                {
                                    result = 6.0;
                                }
                                else
                                {
                                    if (Environment == 233)
                                    {
                                        result = 16.0;
                                    }
                                    else
                                    {
                                        if (Environment == 234)
                                        {
                                            result = 25.0;
                                        }
                                        else
                                        {
                                            if (Environment == 232)
                                            {
                                                result = 26.0;
                                            }
                                            else
                                            {
                                                if (Environment == 243)
                                                {
                                                    result = 0.5;
                                                }
                                                else
                                                {
                                                    if (Environment == 239)
                                                    {
                                                        result = 14.0;
                                                    }
                                                    else
                                                    {
                                                        if (Environment == 240)
                                                        {
                                                            result = 36.0;
                                                        }
                                                        else
                                                        {
                                                            if (Environment == 235)
                                                            {
                                                                result = 680.0;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }
}
