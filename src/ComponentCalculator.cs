/*
 * Computes a failure rate for one component, plus a set of requested per-factor values, choosing
 * the formula by a numeric category code and the model parameters by a subtype code.
 * ComputeByCategory routes each call to one ComputeCategory method. That method scans the
 * condition and property arrays into the class's static fields, where the last matching entry
 * wins. It then sets base rates and reference values for the subtype, derives multiplicative
 * factors through the small private helpers, copies the requested values into results by result
 * id, and writes failureRate. Because those fields are static, a value not supplied in a call
 * keeps whatever an earlier call of any category stored, and several tables hold two rate sets
 * chosen by whether CodeRegistry.GetDataRevision() returns more than zero. GetGeometry and
 * GetScaleParameters map a code to fixed numbers, and SelectApplicableIndices picks which input
 * positions apply for a subtype and a mode.
 */
using System;
using System.Collections.Generic;

class ComponentCalculator
{
    /// <summary>
    /// Count taken from the Level of condition id 0. It multiplies the whole failure rate in every
    /// category, so a count of 0 gives a rate of 0 whatever the other inputs are. Being static, it
    /// keeps the last supplied count when a later call omits condition 0.
    /// </summary>
    private static int quantity;
    /// <summary>
    /// Read from property 718 by every category except 312. GrowthFactor measures it from 1993, so
    /// 1993 gives a growth factor of 1. Its initial value of 0 makes the growth exponent 1993 times
    /// the growth rate.
    /// </summary>
    private static int manufactureYear;
    /// <summary>
    /// Subtype selector for category 203, read from property 731. With no matching branch, every
    /// rate and every factor of that category except the joint factor stays at 0.0. Categories 209
    /// and 312 use a local selector instead of a static field like this one.
    /// </summary>
    private static int type203;
    /// <summary>
    /// Read from condition 719. The operating fraction factor divides it by a reference, and the
    /// dormant fraction factor divides 1 minus it, so one value sets both. A value of 1 makes every
    /// dormant term 0.
    /// </summary>
    private static double operatingFraction;
    /// <summary>
    /// Read from condition 722. CycleRateFactor divides it by a per-category reference, so in
    /// category 203 a value of 1140.35 gives a cycle factor of 1 and 570.175 gives 0.5.
    /// </summary>
    private static double cycleRate;
    /// <summary>
    /// Read from condition 720. It feeds the operating temperature factor directly. With the rise
    /// added and dormantTemperature subtracted, it also feeds the swing and joint factors.
    /// </summary>
    private static double operatingTemperature;
    /// <summary>
    /// Read from condition 721. It feeds the dormant temperature factor, the dormant humidity
    /// factor of category 205, and the subtracted side of every swing and joint difference.
    /// </summary>
    private static double dormantTemperature;
    /// <summary>
    /// Read from property 732, only by category 203. RatingFactor raises it over a reference to a
    /// small positive power. While it is 0.0 the rating factor is 0, so only the joint and fixed
    /// terms of that category remain in the failure rate.
    /// </summary>
    private static double ratedValue;
    /// <summary>
    /// Read from condition 6 by categories 203, 204, 214 and 215. It is never reset, so a call that
    /// omits condition 6 reuses the ratio from the last call of any of these categories that
    /// supplied it.
    /// </summary>
    private static double stressRatio;
    /// <summary>
    /// Subtype selector for category 212, read from property 749. It keeps its last value when a
    /// later call omits that property.
    /// </summary>
    private static int type212;
    /// <summary>
    /// Read from condition 724 by every category except 203, which uses its own local rise. It is
    /// added to the operating temperature inside the operating temperature, swing and joint
    /// factors.
    /// </summary>
    private static double temperatureRise;
    /// <summary>
    /// Set inside the subtype branch of categories 212, 207, 209, 211, 213, 210, 208, 214 and 215,
    /// then read by GrowthFactor after the branch. A value of 0.0, as in categories 207, 208, 210,
    /// 211 and 213, makes the growth factor 1 for any year.
    /// </summary>
    private static double growthRate;
    /// <summary>
    /// Divisor of operatingFraction, set per subtype, or after the branch in category 312. Wherever
    /// it is set, it and dormantFractionReference add up to 1, for example 0.51 and 0.49. A
    /// fraction equal to it therefore makes both fraction factors 1: 0.51/0.51 = 1 and 0.49/0.49 =
    /// 1.
    /// </summary>
    private static double operatingFractionReference;
    /// <summary>
    /// Scales the operating temperature factor. A value of 0.0, as in subtypes 1664 and 1670 of
    /// category 213 and some subtypes of 312, makes that factor exactly 1 at any temperature.
    /// </summary>
    private static double operatingActivationEnergy;
    /// <summary>
    /// Divides 1 minus operatingFraction in the dormant fraction factor. With an operating fraction
    /// of 0.2 and a reference of 0.49, the dormant fraction factor is 0.8 / 0.49, about 1.633.
    /// </summary>
    private static double dormantFractionReference;
    /// <summary>
    /// Scales the dormant temperature factor. It can differ from the operating value, as with 0.08
    /// against 0.47 in category 207, and category 312 sets both in each subtype branch.
    /// </summary>
    private static double dormantActivationEnergy;
    /// <summary>
    /// Divisor of cycleRate. In category 207 a cycle rate of 413 against the reference 413.0 gives
    /// a cycle factor of 1.
    /// </summary>
    private static double cycleRateReference;
    /// <summary>
    /// Divides the swing difference before it is raised to the swing exponent. In category 210 a
    /// difference of 27.52 gives a swing factor of 1, and 55.04 gives 4 with exponent 2.
    /// </summary>
    private static double temperatureSwingReference;
    /// <summary>
    /// Subtype selector for category 204, read from property 733.
    /// </summary>
    private static int type204;
    /// <summary>
    /// Subtype selector for category 206, read from property 737.
    /// </summary>
    private static int type206;
    /// <summary>
    /// Subtype selector for category 205, read from property 735.
    /// </summary>
    private static int type205;
    /// <summary>
    /// Read from condition 723 by categories 205 and 312. Category 205 divides it by 0.5 and cubes
    /// it, so 0.5 gives 1. Category 312 multiplies it by 100 before HumidityFactor, so 0.49 gives
    /// 1.
    /// </summary>
    private static double relativeHumidity;
    /// <summary>
    /// Subtype selector for category 207, read from property 739.
    /// </summary>
    private static int type207;
    /// <summary>
    /// Subtype selector for category 211, read from property 747.
    /// </summary>
    private static int type211;
    /// <summary>
    /// Subtype selector for category 213, read from property 751.
    /// </summary>
    private static int type213;
    /// <summary>
    /// Read from property 370, only by category 213. SecondaryStressFactor divides it by 0.29, so
    /// 0.29 gives 1. A value of 0 gives 0 and takes away the operating term of that category.
    /// </summary>
    private static double secondaryStress;
    /// <summary>
    /// Subtype selector for category 210, read from property 745.
    /// </summary>
    private static int type210;
    /// <summary>
    /// Subtype selector for category 208, read from property 741.
    /// </summary>
    private static int type208;
    /// <summary>
    /// Subtype selector for category 214, read from property 753.
    /// </summary>
    private static int type214;
    /// <summary>
    /// Subtype selector for category 215, read from property 755. SelectApplicableIndices looks for
    /// the same id.
    /// </summary>
    private static int type215;
    /// <summary>
    /// Multiplies every base rate written to results and every failure rate, while factor values
    /// are reported unscaled. It starts at 0.0, so until a caller assigns it every scaled output is
    /// 0.
    /// </summary>
    public static double Scale;

    public static int CheckInputSupported(int componentId, int category, int conditionCount, int[] conditionIds, Reading[] conditions, int propertyCount, int[] propertyIds, Reading[] properties, ref string message)
    {
        return 1;
    }

    /// <summary>
    /// Routes one component to the ComputeCategory method for its category code. Codes 203 through
    /// 215 and 312 are handled, and a routed call returns 1. The routed methods take the property
    /// arrays before the condition arrays, the reverse of this signature, so every call swaps the
    /// two groups. Keep that order when adding a category.
    /// </summary>
    public static int ComputeByCategory(int componentId, int category, int conditionCount, int[] conditionIds, Reading[] conditions, int propertyCount, int[] propertyIds, Reading[] properties, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        auxiliary = 0.0;

        if (category == 203)
        {
            return ComputeCategory203(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 212)
        {
            return ComputeCategory212(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 204)
        {
            return ComputeCategory204(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 206)
        {
            return ComputeCategory206(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 205)
        {
            return ComputeCategory205(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 207)
        {
            return ComputeCategory207(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 209)
        {
            return ComputeCategory209(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 211)
        {
            return ComputeCategory211(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 213)
        {
            return ComputeCategory213(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 210)
        {
            return ComputeCategory210(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 208)
        {
            return ComputeCategory208(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 214)
        {
            return ComputeCategory214(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 215)
        {
            return ComputeCategory215(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        if (category == 312)
        {
            return ComputeCategory312(category, propertyCount, propertyIds, properties, conditionCount, conditionIds, conditions, resultCount, resultIds, ref failureRate, results, ref auxiliary);
        }

        // Reached only for a code outside 203 to 215 and 312. The 0 tells the caller nothing was
        // computed, and failureRate and results keep the values the caller passed.
        return 0;
    }

    /// <summary>
    /// Category 203 reads conditions, then properties, then takes base rates and factor parameters
    /// from one of fourteen subtypes, 1577 to 1590. It is the only category with a rating factor.
    /// It takes its temperature rise from a local filled only by condition 1158, and only when
    /// CodeRegistry.GetDataRevision() is above zero, so condition 724 is ignored here. The growth
    /// and rating factors scale only the operating, dormant and cycling terms; the joint and fixed
    /// rates are added outside them.
    /// </summary>
    private static int ComputeCategory203(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        // Every local starts at 0.0. A type203 value with no branch below therefore leaves all
        // rates and every factor except the joint factor at 0.0, and the failure rate comes out as
        // 0.
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double jointRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double ratingFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double stressFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        double jointFactor = 0.0;
        // This local replaces the static temperatureRise for this category and starts at 0.0 on
        // each call. Without a 1158 entry, the temperature, swing and joint factors see only the
        // bare temperatures.
        double rise = 0.0;
        index = 0;
        // Scans every condition with a chain of id tests, so when an id appears twice the later
        // entry wins. conditions and conditionIds must both hold at least conditionCount entries
        // in step, or indexing throws.
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                // The count reads Level while every other condition here reads Weight, so the
                // Reading for id 0 must carry its count in Level.
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 6)
            {
                stressRatio = conditions[index].Weight;
            }
            else if (CodeRegistry.GetDataRevision() > 0 && conditionIds[index] == 1158)
            {
                // Reached only when GetDataRevision() is above zero. With revision 0, a 1158 entry
                // matches no branch and rise stays 0.0. Because the revision test comes first in
                // the condition, the revision is queried for every condition that gets this far
                // down the chain.
                rise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        // Properties are scanned the same way after the conditions. 718, 731 and 732 update static
        // fields, so a later call that omits them reuses these values.
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 731)
            {
                type203 = properties[index].Level;
            }
            else if (propertyIds[index] == 732)
            {
                ratedValue = properties[index].Weight;
            }
            index++;
        }
        // Subtype 1577 shares its growth rate of 0.229 and its rating reference of 7.6 with
        // exponent 0.23 only with 1583. The other subtypes use a rating reference of 0.1 or 0.35
        // with exponent 0.09. Its base rates do not depend on the revision.
        if (type203 == 1577)
        {
            // With every factor at 1 and the joint factor at 0, the operating, dormant, cycling
            // and fixed rates of this branch add to 0.001667. A quantity of 2 and a Scale of 1
            // then give a failure rate of 0.003334.
            operatingRate = 0.000465;
            dormantRate = 0.00022;
            cyclingRate = 0.000214;
            jointRate = 0.00095;
            fixedRate = 0.000768;
            // For a year of 2003 this gives exp(-2.29), about 0.101; for 1983 it gives exp(2.29),
            // about 9.88. The large rate makes this subtype very sensitive to the year.
            growthFactor = GrowthFactor(0.229, manufactureYear);
            // A ratedValue of 7.6 gives 1; 15.2 gives 2^0.23, about 1.173.
            ratingFactor = RatingFactor(ratedValue, 7.6, 0.23);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            // At an operating temperature of 25 with no rise this factor is 1. At 55 it is exp(0.5
            // / 8.617E-05 × 0.00030692), about 5.94.
            operatingTemperatureFactor = OperatingTemperatureFactor(0.5, operatingTemperature, rise);
            // A ratio of 0.6 gives 1, and 0.3 gives 0.5^5 = 0.03125. The int exponent is widened
            // to double on the way into Power.
            stressFactor = StressFactor(stressRatio, 0.6, 5);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            // Operating 40, dormant 20 and no rise give a difference of 20, so the factor is
            // (20/21)^2, about 0.907. If the operating side plus rise is colder than the dormant
            // side, the factor is 0.
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1578)
        {
            // Subtypes 1578, 1582 and 1583 keep two sets of the four base rates, chosen by
            // CodeRegistry.GetDataRevision() being above zero. The joint rate of 0.00095 and every
            // factor parameter stay the same under both.
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.0014;
            }
            else
            {
                operatingRate = 0.001292;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.000858;
            }
            else
            {
                dormantRate = 0.000645;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 0.000177;
            }
            else
            {
                cyclingRate = 9.6E-05;
            }
            jointRate = 0.00095;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.000179;
            }
            else
            {
                fixedRate = 0.00014;
            }
            // The growth rate of 0.0082 is shared by most subtypes of this category. At year 2003
            // it gives exp(-0.082), about 0.921.
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            // With reference 0.1 and exponent 0.09, a ratedValue of 1.0 gives 10^0.09, about
            // 1.230, and 0.1 gives 1.
            ratingFactor = RatingFactor(ratedValue, 0.1, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            // Exponent 3 with reference 0.6: a ratio of 0.3 gives 0.125 and 1.2 gives 8.
            stressFactor = StressFactor(stressRatio, 0.6, 3);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.3, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1579)
        {
            // 1579 is the only subtype with growth rate 0.033. Its stress exponent is 7, so a
            // ratio of 0.3 gives 0.5^7, about 0.0078.
            operatingRate = 0.000634;
            dormantRate = 0.000351;
            cyclingRate = 8.3E-05;
            jointRate = 0.00095;
            fixedRate = 0.000259;
            growthFactor = GrowthFactor(0.033, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.1, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            stressFactor = StressFactor(stressRatio, 0.6, 7);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.3, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1580)
        {
            operatingRate = 0.000826;
            dormantRate = 0.000997;
            cyclingRate = 0.000888;
            jointRate = 0.00095;
            fixedRate = 0.000764;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.1, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.4, operatingTemperature, rise);
            // Exponent 10 makes this subtype the steepest after 1583: a ratio of 0.9 gives 1.5^10,
            // about 57.7.
            stressFactor = StressFactor(stressRatio, 0.6, 10);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1581)
        {
            operatingRate = 0.000663;
            dormantRate = 7.5E-05;
            cyclingRate = 0.000882;
            jointRate = 0.00095;
            fixedRate = 4.2E-05;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.1, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            // Activation energy 0.2 for both temperature factors. At an operating 55 with no rise
            // the operating factor is about 2.04, against about 5.94 for 1577.
            operatingTemperatureFactor = OperatingTemperatureFactor(0.2, operatingTemperature, rise);
            stressFactor = StressFactor(stressRatio, 0.6, 5);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.2, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1582)
        {
            // Example for 1582 with every factor at 1: the four revision-dependent rates add to
            // 0.005726 when the revision is above zero and to 0.006644 when it is 0.
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000865;
            }
            else
            {
                operatingRate = 0.000994;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.001243;
            }
            else
            {
                dormantRate = 0.001462;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 0.001459;
            }
            else
            {
                cyclingRate = 0.001657;
            }
            jointRate = 0.00095;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.002159;
            }
            else
            {
                fixedRate = 0.002531;
            }
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.1, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.2, operatingTemperature, rise);
            stressFactor = StressFactor(stressRatio, 0.6, 6);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.2, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1583)
        {
            // 1583 shares growth and rating parameters with 1577, but its stress exponent is 17. A
            // ratio of 0.66 gives 1.1^17, about 5.05.
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000338;
            }
            else
            {
                operatingRate = 0.000175;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.000111;
            }
            else
            {
                dormantRate = 4.9E-05;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 0.000108;
            }
            else
            {
                cyclingRate = 3.2E-05;
            }
            jointRate = 0.00095;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.001031;
            }
            else
            {
                fixedRate = 0.000816;
            }
            growthFactor = GrowthFactor(0.229, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 7.6, 0.23);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.2, operatingTemperature, rise);
            stressFactor = StressFactor(stressRatio, 0.6, 17);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.2, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1584)
        {
            // Subtypes 1584 to 1590 share all five base rates, the growth rate of 0.0082, the
            // rating parameters 0.35 and 0.09, operating activation energy 0.3 and a stress
            // reference of 0.5 instead of 0.6. They differ only in stress exponent (6, 3, 6, 6, 3,
            // 10, 6) and dormant activation energy (0.3, 0.1, 0.2, 0.2, 0.2, 0.2, 0.2). 1587 and
            // 1590 therefore give the same results as 1586.
            operatingRate = 0.002683;
            dormantRate = 0.005193;
            cyclingRate = 0.002066;
            jointRate = 0.00095;
            fixedRate = 0.000566;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.35, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            // Reference 0.5 with exponent 6: a ratio of 0.5 gives 1 and 0.6 gives 1.2^6, about
            // 2.99.
            stressFactor = StressFactor(stressRatio, 0.5, 6);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.3, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1585)
        {
            operatingRate = 0.002683;
            dormantRate = 0.005193;
            cyclingRate = 0.002066;
            jointRate = 0.00095;
            fixedRate = 0.000566;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.35, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            stressFactor = StressFactor(stressRatio, 0.5, 3);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            // Activation energy 0.1 is the lowest dormant value in this category. At a dormant
            // temperature of 45 the factor is exp(0.1 / 8.617E-05 × (1/298 − 1/318)), about 1.28.
            dormantTemperatureFactor = DormantTemperatureFactor(0.1, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1586)
        {
            operatingRate = 0.002683;
            dormantRate = 0.005193;
            cyclingRate = 0.002066;
            jointRate = 0.00095;
            fixedRate = 0.000566;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.35, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            stressFactor = StressFactor(stressRatio, 0.5, 6);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.2, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1587)
        {
            operatingRate = 0.002683;
            dormantRate = 0.005193;
            cyclingRate = 0.002066;
            jointRate = 0.00095;
            fixedRate = 0.000566;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.35, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            stressFactor = StressFactor(stressRatio, 0.5, 6);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.2, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1588)
        {
            operatingRate = 0.002683;
            dormantRate = 0.005193;
            cyclingRate = 0.002066;
            jointRate = 0.00095;
            fixedRate = 0.000566;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.35, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            stressFactor = StressFactor(stressRatio, 0.5, 3);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.2, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1589)
        {
            operatingRate = 0.002683;
            dormantRate = 0.005193;
            cyclingRate = 0.002066;
            jointRate = 0.00095;
            fixedRate = 0.000566;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.35, 0.09);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            // Exponent 10 with reference 0.5: a ratio of 0.55 gives 1.1^10, about 2.59.
            stressFactor = StressFactor(stressRatio, 0.5, 10);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.2, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        else if (type203 == 1590)
        {
            operatingRate = 0.002683;
            dormantRate = 0.005193;
            cyclingRate = 0.002066;
            jointRate = 0.00095;
            fixedRate = 0.000566;
            growthFactor = GrowthFactor(0.0082, manufactureYear);
            ratingFactor = RatingFactor(ratedValue, 0.35, 0.09);
            // These two calls run in the opposite order to the other subtypes. Each factor depends
            // only on its own arguments, so the order changes nothing.
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, rise);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.17);
            stressFactor = StressFactor(stressRatio, 0.5, 6);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.83);
            dormantTemperatureFactor = DormantTemperatureFactor(0.2, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 1140.35);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 21.0, rise, 2.0);
        }
        // Computed for every subtype, after the branch and without any subtype parameter. For an
        // unmatched type203 it is the only non-zero factor, but jointRate is then 0.0, so it adds
        // nothing to the failure rate.
        jointFactor = JointFactor(operatingTemperature, dormantTemperature, rise);
        index = 0;
        // Writes only the positions whose id is requested, and each id matches at most one test.
        // Positions with other ids keep what the caller put there, and results must be at least
        // resultCount long. Base rates are written multiplied by Scale, while factors are copied
        // unscaled.
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 223)
            {
                results[index] = Scale * jointRate;
            }
            if (resultIds[index] == 225)
            {
                // Categories 203, 204, 205 and 206 report the fixed rate under id 225; the other
                // categories use id 226.
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 210)
            {
                // Id 210 carries the rating factor, which no other category computes or reports.
                results[index] = ratingFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 214)
            {
                results[index] = stressFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            if (resultIds[index] == 224)
            {
                results[index] = jointFactor;
            }
            index++;
        }
        // The growth and rating factors multiply the sum of the three state terms, while the joint
        // and fixed rates sit outside them but inside Scale times quantity. Example with quantity
        // 1 and Scale 1: growth 0.921, rating 1, state terms 0.001, 0.0005 and 0, joint term
        // 0.0002 and fixed 0.0001 give 0.921 × 0.0015 + 0.0003, about 0.001682.
        failureRate = ((Scale * quantity) * (growthFactor * ratingFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor * stressFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + jointRate * jointFactor + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 212 has ten subtypes, 1649 to 1658. The branch stores each subtype's parameters in
    /// the static reference fields, and a single set of factor calls after the branch reads them.
    /// There is no stress, rating or joint term. The fixed rate is added inside Scale times
    /// quantity but outside the growth factor.
    /// </summary>
    private static int ComputeCategory212(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        // All base rates start at 0.0 and stay there for an unmatched type212. The factor calls
        // after the branch still run, using whatever the static reference fields held from an
        // earlier call.
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        index = 0;
        // Same scan as category 203 without condition 6. The rise comes from condition 724 into
        // the static temperatureRise rather than from condition 1158.
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        // Only properties 718 and 749 are read; any other property id is passed over.
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 749)
            {
                type212 = properties[index].Level;
            }
            index++;
        }
        // All ten subtypes share growth 0.23, fraction references 0.51 and 0.49, activation energy
        // 0.2 for both states, cycle reference 423.0 and swing reference 29.53. Only the four base
        // rates differ between them.
        if (type212 == 1649)
        {
            operatingRate = 0.00013794;
            dormantRate = 5.619E-05;
            cyclingRate = 1.048E-05;
            fixedRate = 0.00046666;
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1650)
        {
            operatingRate = 1.15E-06;
            dormantRate = 2.19E-06;
            cyclingRate = 4.5E-07;
            fixedRate = 7.89E-06;
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1651)
        {
            operatingRate = 0.00015023;
            dormantRate = 0.0007005;
            cyclingRate = 6.84E-06;
            fixedRate = 0.00149371;
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1652)
        {
            operatingRate = 0.00502393;
            dormantRate = 0.00277967;
            cyclingRate = 0.00102883;
            fixedRate = 0.00302822;
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1653)
        {
            operatingRate = 0.02272896;
            dormantRate = 0.01257562;
            cyclingRate = 0.00465457;
            fixedRate = 0.0137001;
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1654)
        {
            // Subtypes 1654 and 1656 switch all four base rates together on
            // CodeRegistry.GetDataRevision(); the other eight are fixed.
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 6.90294E-05;
                dormantRate = 0.000182417;
                cyclingRate = 5.20049E-06;
                fixedRate = 0.000144643;
            }
            else
            {
                operatingRate = 3.82E-05;
                dormantRate = 0.0001011;
                cyclingRate = 3.3E-06;
                fixedRate = 0.0001601;
            }
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1655)
        {
            operatingRate = 0.00022239;
            dormantRate = 0.00097744;
            cyclingRate = 1.546E-05;
            fixedRate = 0.00222091;
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1656)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000488073;
                dormantRate = 0.000886185;
                cyclingRate = 1.52095E-05;
                fixedRate = 0.002004174;
            }
            else
            {
                operatingRate = 0.0001581;
                dormantRate = 0.0008821;
                cyclingRate = 1.39E-05;
                fixedRate = 0.0020042;
            }
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1657)
        {
            operatingRate = 0.0001029;
            dormantRate = 8.777E-05;
            cyclingRate = 2.208E-05;
            fixedRate = 8.574E-05;
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        else if (type212 == 1658)
        {
            operatingRate = 0.00034174;
            dormantRate = 0.00043198;
            cyclingRate = 7.726E-05;
            fixedRate = 0.00068394;
            growthRate = 0.23;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 423.0;
            temperatureSwingReference = 29.53;
        }
        // These calls must come after the branch because they read the static parameters it has
        // just set; placed before it, they would use the previous call's values. With growth rate
        // 0.23 and year 1998 the growth factor is exp(-1.15), about 0.317.
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        // Reference 29.53 with exponent 2: a temperature difference of 10 gives (10/29.53)^2,
        // about 0.115.
        temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            // The fixed rate goes out under id 226. This category writes no id 223, 224 or 225.
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            index++;
        }
        // Same shape as category 203 without the rating, stress or joint terms. For subtype 1650
        // with every factor at 1, the rates add to 1.168E-05 per unit of Scale times quantity.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 204 has fifteen subtypes, 1591 to 1605, and writes literal parameters in each
    /// branch as category 203 does. It uses StressFactor204 in place of the exponent form of the
    /// stress factor, and it has a joint term whose rate of 0.00021 is the same for every subtype.
    /// The rise comes from the static temperatureRise filled by condition 724.
    /// </summary>
    private static int ComputeCategory204(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double jointRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double stressFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        double jointFactor = 0.0;
        index = 0;
        // Condition 6 fills stressRatio for StressFactor204, and condition 724 fills
        // temperatureRise. The other ids are handled as in category 212.
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 6)
            {
                stressRatio = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        // Reads the year from property 718 and the subtype from property 733.
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 733)
            {
                type204 = properties[index].Level;
            }
            index++;
        }
        // Common to every subtype: fraction references 0.23 and 0.77, cycle reference 736.84,
        // swing reference 80.0 with exponent 2.0. Growth is 0.223 except 0.297 for 1599 and 1601
        // and 0.15 for 1604 and 1605. Operating activation energy is 0.3 except 0.2 for 1605;
        // dormant activation energy is 0.4 except 0.3 for 1604 and 1605.
        if (type204 == 1591)
        {
            operatingRate = 7.269E-05;
            dormantRate = 3.69E-05;
            cyclingRate = 0.00026;
            jointRate = 0.00021;
            fixedRate = 0.00164;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            // Computed inside each branch, so an unmatched type204 leaves it at 0.0. A ratio of
            // 0.5 gives 0.5^2.43 / 0.185, about 1.003.
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            // With reference 80.0, a difference of 40 gives (40/80)^2 = 0.25, and 80 gives 1.
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1592)
        {
            operatingRate = 0.000144;
            dormantRate = 0.000629;
            cyclingRate = 0.002;
            jointRate = 0.00021;
            fixedRate = 0.00365;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1593)
        {
            operatingRate = 1.51E-05;
            dormantRate = 2.54E-05;
            cyclingRate = 2.3E-05;
            jointRate = 0.00021;
            // Here the fixed rate, 0.02741, dwarfs the state rates. With every factor at 1 the
            // three state terms add only 0.0000635, so the failure rate is almost all fixed rate.
            fixedRate = 0.02741;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1594)
        {
            operatingRate = 0.0002022;
            dormantRate = 0.000888;
            cyclingRate = 0.0019;
            jointRate = 0.00021;
            fixedRate = 0.00423;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1595)
        {
            operatingRate = 0.0001127;
            dormantRate = 0.000608;
            cyclingRate = 0.00074;
            jointRate = 0.00021;
            fixedRate = 0.00316;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1596)
        {
            operatingRate = 9.976E-05;
            dormantRate = 0.000399;
            cyclingRate = 0.00096;
            jointRate = 0.00021;
            fixedRate = 0.00202;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1597)
        {
            operatingRate = 1.816E-06;
            dormantRate = 1.24E-06;
            cyclingRate = 3.7E-06;
            jointRate = 0.00021;
            fixedRate = 8.7E-05;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1598)
        {
            operatingRate = 6.547E-05;
            dormantRate = 0.001194;
            cyclingRate = 0.0006;
            jointRate = 0.00021;
            fixedRate = 0.00129;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1599)
        {
            operatingRate = 0.0001306;
            dormantRate = 0.001589;
            cyclingRate = 0.00053;
            jointRate = 0.00021;
            fixedRate = 0.00295;
            // Subtypes 1599 and 1601 use the faster growth rate of 0.297. At year 2003 this gives
            // exp(-2.97), about 0.051.
            growthFactor = GrowthFactor(0.297, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1600)
        {
            operatingRate = 6.16E-05;
            dormantRate = 3.08E-05;
            cyclingRate = 9.8E-05;
            jointRate = 0.00021;
            fixedRate = 0.00036;
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1601)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                // Subtypes 1601 to 1605 choose each of their four base rates on
                // CodeRegistry.GetDataRevision(), each with its own test. The joint rate of
                // 0.00021 does not depend on the revision.
                operatingRate = 4.54802E-05;
            }
            else
            {
                operatingRate = 4.57E-05;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.000481273;
            }
            else
            {
                dormantRate = 0.000481;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 4.733E-05;
            }
            else
            {
                cyclingRate = 4.9E-05;
            }
            jointRate = 0.00021;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.000791;
            }
            else
            {
                fixedRate = 0.00079;
            }
            growthFactor = GrowthFactor(0.297, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1602)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 4.85197E-05;
            }
            else
            {
                operatingRate = 4.876E-05;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 3.85798E-05;
            }
            else
            {
                dormantRate = 3.85E-05;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 0.00052433;
            }
            else
            {
                cyclingRate = 0.00055;
            }
            jointRate = 0.00021;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.0009236;
            }
            else
            {
                fixedRate = 0.00092;
            }
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1603)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000119138;
            }
            else
            {
                operatingRate = 0.001603;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.000343947;
            }
            else
            {
                dormantRate = 0.002748;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 0.01130826;
            }
            else
            {
                cyclingRate = 0.02603;
            }
            jointRate = 0.00021;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                // The two rate sets differ most in this subtype: the fixed rate is 0.000135 with
                // revision above zero and 0.01158 with revision 0, about 86 times apart.
                fixedRate = 0.000135;
            }
            else
            {
                fixedRate = 0.01158;
            }
            growthFactor = GrowthFactor(0.223, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.4, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1604)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000395508;
            }
            else
            {
                operatingRate = 0.0002056;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.002762046;
            }
            else
            {
                dormantRate = 0.001286;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 0.00014573;
            }
            else
            {
                cyclingRate = 4.8E-05;
            }
            jointRate = 0.00021;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.0036207;
            }
            else
            {
                fixedRate = 0.0023;
            }
            // Growth rate 0.15, shared only with 1605. At year 2003 it gives exp(-1.5), about
            // 0.223.
            growthFactor = GrowthFactor(0.15, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.3, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.3, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        else if (type204 == 1605)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.00049306;
            }
            else
            {
                operatingRate = 0.0004102;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.00127346;
            }
            else
            {
                dormantRate = 0.000986;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 5.058E-05;
            }
            else
            {
                cyclingRate = 3.2E-05;
            }
            jointRate = 0.00021;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.0023892;
            }
            else
            {
                fixedRate = 0.00226;
            }
            growthFactor = GrowthFactor(0.15, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.23);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.2, operatingTemperature, temperatureRise);
            stressFactor = StressFactor204(stressRatio);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.77);
            dormantTemperatureFactor = DormantTemperatureFactor(0.3, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 736.84);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 80.0, temperatureRise, 2.0);
        }
        // Uses the static temperatureRise. Operating 60, dormant 16 and no rise give a difference
        // of 44 and a factor of 1; a difference of 20 gives (20/44)^2.26, about 0.168.
        jointFactor = JointFactor(operatingTemperature, dormantTemperature, temperatureRise);
        index = 0;
        // Reports the same ids as category 203 except 210, since there is no rating factor: joint
        // rate under 223, fixed rate under 225 and joint factor under 224.
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 223)
            {
                results[index] = Scale * jointRate;
            }
            if (resultIds[index] == 225)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 214)
            {
                results[index] = stressFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            if (resultIds[index] == 224)
            {
                results[index] = jointFactor;
            }
            index++;
        }
        // Growth multiplies the three state terms, with the stress factor on the operating term
        // only. The joint and fixed terms are added after growth, inside Scale times quantity.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor * stressFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + jointRate * jointFactor + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 206 has three subtypes, 1609 to 1611. Each switches its four base rates on the
    /// revision, has no stress factor, and carries a joint rate of 0.00485. Its swing factor uses
    /// exponent 4.8 with reference 30.0, so it rises much faster with the temperature difference
    /// than the exponent 2 used in most categories.
    /// </summary>
    private static int ComputeCategory206(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double jointRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        double jointFactor = 0.0;
        index = 0;
        // Reads the count, operating fraction, cycle rate, both temperatures and the rise from
        // condition 724. Condition 6 is not read in this category.
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 737)
            {
                type206 = properties[index].Level;
            }
            index++;
        }
        // The three subtypes share every factor parameter: growth 0.33, fraction references 0.33
        // and 0.67, activation energies 0.8 and 0.3, cycle reference 349.12 and swing reference
        // 30.0. Only the revision-dependent base rates differ.
        if (type206 == 1609)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.00028744;
            }
            else
            {
                operatingRate = 0.00027;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.0003028;
            }
            else
            {
                dormantRate = 0.00026;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 0.00031133;
            }
            else
            {
                cyclingRate = 0.00021;
            }
            jointRate = 0.00485;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.00082364;
            }
            else
            {
                fixedRate = 0.00072;
            }
            growthFactor = GrowthFactor(0.33, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.33);
            // Activation energy 0.8 makes this factor steep: at an operating 55 with no rise it is
            // exp(0.8 / 8.617E-05 × 0.00030692), about 17.3.
            operatingTemperatureFactor = OperatingTemperatureFactor(0.8, operatingTemperature, temperatureRise);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.67);
            dormantTemperatureFactor = DormantTemperatureFactor(0.3, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 349.12);
            // A difference of 30 gives 1, while 45 gives 1.5^4.8, about 7.0, and 15 gives 0.5^4.8,
            // about 0.036.
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 30.0, temperatureRise, 4.8);
        }
        else if (type206 == 1610)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 9.85E-05;
            }
            else
            {
                operatingRate = 8.4E-05;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.0007349;
            }
            else
            {
                dormantRate = 0.00053;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 8.774E-05;
            }
            else
            {
                cyclingRate = 4.8E-05;
            }
            jointRate = 0.00485;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.00060656;
            }
            else
            {
                fixedRate = 0.00045;
            }
            growthFactor = GrowthFactor(0.33, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.33);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.8, operatingTemperature, temperatureRise);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.67);
            dormantTemperatureFactor = DormantTemperatureFactor(0.3, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 349.12);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 30.0, temperatureRise, 4.8);
        }
        else if (type206 == 1611)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.00021565;
            }
            else
            {
                operatingRate = 0.0002;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                dormantRate = 0.001503;
            }
            else
            {
                dormantRate = 0.0012;
            }
            if (CodeRegistry.GetDataRevision() > 0)
            {
                cyclingRate = 0.00011571;
            }
            else
            {
                cyclingRate = 0.00071;
            }
            jointRate = 0.00485;
            if (CodeRegistry.GetDataRevision() > 0)
            {
                fixedRate = 0.00084884;
            }
            else
            {
                fixedRate = 0.00078;
            }
            growthFactor = GrowthFactor(0.33, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.33);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.8, operatingTemperature, temperatureRise);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.67);
            dormantTemperatureFactor = DormantTemperatureFactor(0.3, dormantTemperature);
            cycleRateFactor = CycleRateFactor(cycleRate, 349.12);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 30.0, temperatureRise, 4.8);
        }
        // Same difference and reference of 44 as in the other categories with a joint term. The
        // joint rate 0.00485 is shared by categories 206 and 205.
        jointFactor = JointFactor(operatingTemperature, dormantTemperature, temperatureRise);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 223)
            {
                results[index] = Scale * jointRate;
            }
            if (resultIds[index] == 225)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            if (resultIds[index] == 224)
            {
                results[index] = jointFactor;
            }
            index++;
        }
        // Same layout as category 204 without the stress factor on the operating term.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + jointRate * jointFactor + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 205 has three subtypes, 1606 to 1608. Its dormant term uses DormantHumidityFactor,
    /// the dormant temperature factor times the cube of relativeHumidity over 0.5, instead of the
    /// plain temperature factor. The swing factor uses reference 26.5 with exponent 4.0, and each
    /// subtype has its own growth rate.
    /// </summary>
    private static int ComputeCategory205(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double jointRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantHumidityFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        double jointFactor = 0.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 723)
            {
                // Only this category and 312 read condition 723. Here the humidity multiplies the
                // dormant term through its cube.
                relativeHumidity = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 735)
            {
                type205 = properties[index].Level;
            }
            index++;
        }
        // Growth rates are 0.473, 0.293 and 0.479 for 1606, 1607 and 1608. Every other factor
        // parameter is shared, including the joint rate of 0.00485.
        if (type205 == 1606)
        {
            operatingRate = 7E-06;
            dormantRate = 0.000385;
            cyclingRate = 0.000249;
            jointRate = 0.00485;
            fixedRate = 0.000263;
            // With rate 0.473 and year 2003 the factor is exp(-4.73), about 0.0088, so newer years
            // shrink the state terms sharply here.
            growthFactor = GrowthFactor(0.473, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.28);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.8, operatingTemperature, temperatureRise);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.72);
            // At a dormant 25 and humidity 0.7 the result is 1 × 1.4^3 = 2.744. A humidity of 0
            // makes the whole dormant term 0.
            dormantHumidityFactor = DormantHumidityFactor(0.3, dormantTemperature, relativeHumidity);
            cycleRateFactor = CycleRateFactor(cycleRate, 482.46);
            // A difference of 26.5 gives 1, and 13.25 gives 0.5^4 = 0.0625.
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 26.5, temperatureRise, 4.0);
        }
        else if (type205 == 1607)
        {
            operatingRate = 1.3E-05;
            dormantRate = 0.001997;
            cyclingRate = 8.9E-05;
            jointRate = 0.00485;
            fixedRate = 0.001562;
            growthFactor = GrowthFactor(0.293, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.28);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.8, operatingTemperature, temperatureRise);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.72);
            dormantHumidityFactor = DormantHumidityFactor(0.3, dormantTemperature, relativeHumidity);
            cycleRateFactor = CycleRateFactor(cycleRate, 482.46);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 26.5, temperatureRise, 4.0);
        }
        else if (type205 == 1608)
        {
            operatingRate = 8E-06;
            dormantRate = 0.000634;
            cyclingRate = 2.5E-05;
            jointRate = 0.00485;
            fixedRate = 0.000552;
            growthFactor = GrowthFactor(0.479, manufactureYear);
            operatingFractionFactor = OperatingFractionFactor(operatingFraction, 0.28);
            operatingTemperatureFactor = OperatingTemperatureFactor(0.8, operatingTemperature, temperatureRise);
            dormantFractionFactor = DormantFractionFactor(operatingFraction, 0.72);
            dormantHumidityFactor = DormantHumidityFactor(0.3, dormantTemperature, relativeHumidity);
            cycleRateFactor = CycleRateFactor(cycleRate, 482.46);
            temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, 26.5, temperatureRise, 4.0);
        }
        jointFactor = JointFactor(operatingTemperature, dormantTemperature, temperatureRise);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 223)
            {
                results[index] = Scale * jointRate;
            }
            if (resultIds[index] == 225)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 218)
            {
                // Only this category reports id 218, and it reports no id 217, since it has no
                // plain dormant temperature factor.
                results[index] = dormantHumidityFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            if (resultIds[index] == 224)
            {
                results[index] = jointFactor;
            }
            index++;
        }
        // The dormant humidity factor takes the place of the dormant temperature factor in the
        // dormant term. Otherwise the layout matches category 206.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor + dormantRate * dormantFractionFactor * dormantHumidityFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + jointRate * jointFactor + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 207 has two subtypes, 1612 and 1613, both with revision-dependent base rates. Their
    /// growth rate is 0.0, so the growth factor is 1 and manufactureYear has no effect. It follows
    /// the static-parameter layout of category 212, with no stress or joint term.
    /// </summary>
    private static int ComputeCategory207(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 739)
            {
                type207 = properties[index].Level;
            }
            index++;
        }
        // Operating and dormant activation energies differ here, 0.47 against 0.08. Fraction
        // references are 0.4 and 0.6, the cycle reference is 413.0 and the swing reference is
        // 13.23, for both subtypes.
        if (type207 == 1612)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 8.85042E-05;
                dormantRate = 0.00012517;
                cyclingRate = 2.89963E-05;
                fixedRate = 2.21762E-05;
            }
            else
            {
                operatingRate = 7.66E-05;
                dormantRate = 8.19E-05;
                cyclingRate = 3.28E-05;
                fixedRate = 1.48E-05;
            }
            growthRate = 0.0;
            operatingFractionReference = 0.4;
            operatingActivationEnergy = 0.47;
            dormantFractionReference = 0.6;
            dormantActivationEnergy = 0.08;
            cycleRateReference = 413.0;
            temperatureSwingReference = 13.23;
        }
        else if (type207 == 1613)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 8.629E-07;
                dormantRate = 2.0792E-06;
                cyclingRate = 3.902E-07;
                fixedRate = 2.774E-07;
            }
            else
            {
                operatingRate = 8E-07;
                dormantRate = 1.8E-06;
                cyclingRate = 3E-07;
                fixedRate = 2E-07;
            }
            growthRate = 0.0;
            operatingFractionReference = 0.4;
            operatingActivationEnergy = 0.47;
            dormantFractionReference = 0.6;
            dormantActivationEnergy = 0.08;
            cycleRateReference = 413.0;
            temperatureSwingReference = 13.23;
        }
        // exp(-0.0 × (year − 1993)) is 1 for any year, including the initial 0, so this call
        // returns 1 for both subtypes.
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        // Activation energy 0.47 at an operating 55 gives exp(0.47 / 8.617E-05 × 0.00030692),
        // about 5.34.
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        // The small reference 13.23 makes this factor climb early: a difference of 26.46 already
        // gives 4.
        temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            index++;
        }
        // The fixed rate is added after the growth factor, which is 1 here anyway.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 209 has four subtypes, 1620 to 1623, chosen by a local typeCode that starts at -1
    /// on every call. Unlike the static selectors of the other categories, an absent property 743
    /// never reuses an earlier subtype. Layout as category 212, with growth 0.34 for 1620 and 0.087
    /// for the other three.
    /// </summary>
    private static int ComputeCategory209(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        int typeCode = -1;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        // The condition scan handles the same ids as category 212, with the rise from condition
        // 724.
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 743)
            {
                typeCode = properties[index].Level;
            }
            index++;
        }
        // All four subtypes share fraction references 0.32 and 0.68, activation energies 0.6 and
        // 0.4, cycle reference 388.0 and swing reference 14.61. 1620, 1622 and 1623 switch all
        // four base rates on the revision.
        if (typeCode == 1620)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 3.66264E-05;
                dormantRate = 0.000130497;
                cyclingRate = 1.15624E-05;
                fixedRate = 0.000140251;
            }
            else
            {
                operatingRate = 3.12E-05;
                dormantRate = 0.0001082;
                cyclingRate = 9.2E-06;
                fixedRate = 0.0001306;
            }
            growthRate = 0.34;
            operatingFractionReference = 0.32;
            operatingActivationEnergy = 0.6;
            dormantFractionReference = 0.68;
            dormantActivationEnergy = 0.4;
            cycleRateReference = 388.0;
            temperatureSwingReference = 14.61;
        }
        else if (typeCode == 1621)
        {
            operatingRate = 0.0032244;
            dormantRate = 0.0095466;
            cyclingRate = 0.0009116;
            fixedRate = 0.0024039;
            growthRate = 0.087;
            operatingFractionReference = 0.32;
            operatingActivationEnergy = 0.6;
            dormantFractionReference = 0.68;
            dormantActivationEnergy = 0.4;
            cycleRateReference = 388.0;
            temperatureSwingReference = 14.61;
        }
        else if (typeCode == 1622)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 3.27106E-05;
                dormantRate = 0.000101528;
                cyclingRate = 9.349E-06;
                fixedRate = 2.3178E-05;
            }
            else
            {
                operatingRate = 2.69E-05;
                dormantRate = 7.61E-05;
                cyclingRate = 7.6E-06;
                fixedRate = 1.95E-05;
            }
            growthRate = 0.087;
            operatingFractionReference = 0.32;
            operatingActivationEnergy = 0.6;
            dormantFractionReference = 0.68;
            dormantActivationEnergy = 0.4;
            cycleRateReference = 388.0;
            temperatureSwingReference = 14.61;
        }
        else if (typeCode == 1623)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.001356909;
                dormantRate = 0.004648128;
                cyclingRate = 0.00035551;
                fixedRate = 0.000968099;
            }
            else
            {
                operatingRate = 0.0012884;
                dormantRate = 0.0037624;
                cyclingRate = 0.0003599;
                fixedRate = 0.0009682;
            }
            growthRate = 0.087;
            operatingFractionReference = 0.32;
            operatingActivationEnergy = 0.6;
            dormantFractionReference = 0.68;
            dormantActivationEnergy = 0.4;
            cycleRateReference = 388.0;
            temperatureSwingReference = 14.61;
        }
        // With rate 0.087 and year 2013 the factor is exp(-1.74), about 0.176.
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        // Reference 14.61: a difference of 14.61 gives 1, and 29.22 gives 4.
        temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }

            index++;
        }
        // Same formula as categories 212, 207 and 211.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 211 has five subtypes, 1644 to 1648, all with growth 0.0 and an activation energy
    /// of 1.1 for both temperature factors, so those factors change steeply with temperature. Only
    /// 1644 switches its base rates on the revision.
    /// </summary>
    private static int ComputeCategory211(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 747)
            {
                type211 = properties[index].Level;
            }
            index++;
        }
        // Every subtype shares fraction references 0.51 and 0.49, cycle reference 500.0 and swing
        // reference 22.55.
        if (type211 == 1644)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.006834472;
                dormantRate = 0.147593638;
                cyclingRate = 0.012458763;
                fixedRate = 0.026170845;
            }
            else
            {
                operatingRate = 0.0063446;
                dormantRate = 0.1432385;
                cyclingRate = 0.0109744;
                fixedRate = 0.0247443;
            }
            growthRate = 0.0;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 1.1;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 1.1;
            cycleRateReference = 500.0;
            temperatureSwingReference = 22.55;
        }
        else if (type211 == 1645)
        {
            operatingRate = 0.0067468;
            dormantRate = 0.0198698;
            cyclingRate = 0.0095525;
            fixedRate = 0.0076172;
            growthRate = 0.0;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 1.1;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 1.1;
            cycleRateReference = 500.0;
            temperatureSwingReference = 22.55;
        }
        else if (type211 == 1646)
        {
            operatingRate = 5.14E-05;
            dormantRate = 0.0015014;
            cyclingRate = 5.96E-05;
            fixedRate = 0.0002885;
            growthRate = 0.0;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 1.1;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 1.1;
            cycleRateReference = 500.0;
            temperatureSwingReference = 22.55;
        }
        else if (type211 == 1647)
        {
            operatingRate = 0.032557;
            dormantRate = 4.8930327;
            cyclingRate = 0.0814692;
            fixedRate = 0.4014993;
            growthRate = 0.0;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 1.1;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 1.1;
            cycleRateReference = 500.0;
            temperatureSwingReference = 22.55;
        }
        else if (type211 == 1648)
        {
            operatingRate = 0.0130515;
            dormantRate = 0.7657106;
            cyclingRate = 0.0185094;
            fixedRate = 0.0788699;
            growthRate = 0.0;
            operatingFractionReference = 0.51;
            operatingActivationEnergy = 1.1;
            dormantFractionReference = 0.49;
            dormantActivationEnergy = 1.1;
            cycleRateReference = 500.0;
            temperatureSwingReference = 22.55;
        }
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        // At an operating 35 with no rise this factor is exp(1.1 / 8.617E-05 × (1/298 − 1/308)),
        // about 4.02; at 15 it is about 0.226.
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        // A difference of 22.55 gives 1, and 45.1 gives 4.
        temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            index++;
        }
        // Growth is always 1 in this category, so the formula reduces to the three state terms
        // plus the fixed rate, all under Scale times quantity.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 213 has thirteen subtypes, 1659 to 1671, with a joint rate of 0.00089 and a
    /// secondary stress factor from property 370 on the operating term. Growth is 0.0 throughout.
    /// Activation energies are 0.3 for 1659, 0.0 for 1664 and 1670, and 0.2 for the rest, with the
    /// same value for the operating and dormant states.
    /// </summary>
    private static int ComputeCategory213(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double jointRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double secondaryStressFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        // Besides the year and the subtype, property 370 supplies secondaryStress by its Weight.
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 751)
            {
                type213 = properties[index].Level;
            }
            else if (propertyIds[index] == 370)
            {
                secondaryStress = properties[index].Weight;
            }
            index++;
        }
        // Every subtype shares fraction references 0.23 and 0.77, cycle reference 1140.35 and
        // swing reference 86.0. 1659, 1660, 1662, 1663 and 1671 switch four base rates on the
        // revision; the joint rate never changes.
        if (type213 == 1659)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000193863;
                dormantRate = 0.001618098;
                cyclingRate = 9.07278E-05;
                fixedRate = 0.000100171;
            }
            else
            {
                operatingRate = 0.0001912;
                dormantRate = 0.001631;
                cyclingRate = 8.92E-05;
                fixedRate = 0.0001006;
            }
            jointRate = 0.00089;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.3;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1660)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 5.13568E-05;
                dormantRate = 4.3426E-05;
                cyclingRate = 2.29946E-06;
                fixedRate = 9.65007E-06;
            }
            else
            {
                operatingRate = 3.58E-05;
                dormantRate = 2.65E-05;
                cyclingRate = 1E-06;
                fixedRate = 6E-06;
            }
            jointRate = 0.00089;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1661)
        {
            operatingRate = 4.99E-05;
            dormantRate = 0.000452;
            cyclingRate = 0.0001422;
            jointRate = 0.00089;
            fixedRate = 0.0005259;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1662)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 2.38199E-07;
                dormantRate = 3.13024E-07;
                cyclingRate = 2.60987E-08;
                fixedRate = 1.39837E-08;
            }
            else
            {
                operatingRate = 2E-07;
                dormantRate = 2.37E-07;
                cyclingRate = 1.43E-08;
                fixedRate = 1.07E-08;
            }
            jointRate = 0.00089;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1663)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.001081377;
                dormantRate = 0.001688664;
                cyclingRate = 0.000300346;
                fixedRate = 0.00039179;
            }
            else
            {
                operatingRate = 0.001062;
                dormantRate = 0.001695;
                cyclingRate = 0.0002941;
                fixedRate = 0.0003918;
            }
            jointRate = 0.00089;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1664)
        {
            operatingRate = 0.008609;
            dormantRate = 0.003215;
            cyclingRate = 0.0007814;
            jointRate = 0.00089;
            fixedRate = 0.002558;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            // Activation energy 0.0 makes both temperature factors exp(0) = 1. The temperatures
            // then act on this subtype only through the swing and joint factors.
            operatingActivationEnergy = 0.0;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.0;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1665)
        {
            operatingRate = 0.003603;
            dormantRate = 0.03178;
            cyclingRate = 0.01628;
            jointRate = 0.00089;
            fixedRate = 0.009656;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1666)
        {
            operatingRate = 0.001705;
            dormantRate = 0.002964;
            cyclingRate = 0.003218;
            jointRate = 0.00089;
            fixedRate = 0.001821;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1667)
        {
            operatingRate = 0.007353;
            dormantRate = 0.0225;
            cyclingRate = 0.01991;
            jointRate = 0.00089;
            fixedRate = 0.006586;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1668)
        {
            operatingRate = 0.003306;
            dormantRate = 0.009322;
            cyclingRate = 0.0112;
            jointRate = 0.00089;
            fixedRate = 0.002929;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1669)
        {
            operatingRate = 0.005082;
            dormantRate = 0.00877;
            cyclingRate = 0.004878;
            jointRate = 0.00089;
            fixedRate = 0.001277;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1670)
        {
            operatingRate = 0.001009;
            dormantRate = 0.0002819;
            cyclingRate = 0.002414;
            jointRate = 0.00089;
            fixedRate = 0.0002851;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.0;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.0;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        else if (type213 == 1671)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000601205;
                dormantRate = 0.001843192;
                cyclingRate = 0.000147352;
                fixedRate = 0.000155116;
            }
            else
            {
                operatingRate = 0.0004686;
                dormantRate = 0.001224;
                cyclingRate = 5.84E-05;
                fixedRate = 0.0001048;
            }
            jointRate = 0.00089;
            growthRate = 0.0;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.2;
            cycleRateReference = 1140.35;
            temperatureSwingReference = 86.0;
        }
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        // Computed after the branch for every subtype. A secondaryStress of 0.58 gives 2^0.39,
        // about 1.31, and 0.145 gives about 0.763.
        secondaryStressFactor = SecondaryStressFactor(secondaryStress);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        // With reference 86.0 a difference of 43 gives 0.25.
        temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        // Declared here rather than with the other locals, after all the factor calls. It uses the
        // same reference of 44 and exponent 2.26 as the other categories with a joint term.
        double jointFactor = JointFactor(operatingTemperature, dormantTemperature, temperatureRise);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 223)
            {
                results[index] = Scale * jointRate;
            }
            // This category pairs the joint rate id 223 with fixed rate id 226, while categories
            // 203 and 204 pair 223 with 225.
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            // Id 219 carries the secondary stress factor, which only this category reports.
            if (resultIds[index] == 219)
            {
                results[index] = secondaryStressFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            if (resultIds[index] == 224)
            {
                results[index] = jointFactor;
            }
            index++;
        }
        // The secondary stress factor multiplies only the operating term, and the joint term sits
        // outside growth. Example with every factor at 1 except a joint factor of 0, for subtype
        // 1661: 0.0000499 + 0.000452 + 0.0001422 + 0.0005259 = 0.00117 per unit of Scale times
        // quantity.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor * secondaryStressFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + jointRate * jointFactor + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 210 has twenty subtypes, 1624 to 1643, which share every parameter except the four
    /// base rates: growth 0.0, fraction references 0.54 and 0.46, activation energy 1.0 for both
    /// states, cycle reference 520.0 and swing reference 27.52. Only 1640 switches its rates on the
    /// revision. There is no stress or joint term.
    /// </summary>
    private static int ComputeCategory210(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 745)
            {
                type210 = properties[index].Level;
            }
            index++;
        }
        // With every factor at 1, subtype 1626 gives 0.0008827 + 0.0026479 + 0.003517 + 0.0003568
        // = 0.0074044 per unit of Scale times quantity.
        if (type210 == 1624)
        {
            operatingRate = 0.1763992;
            dormantRate = 24.3578773;
            cyclingRate = 1.1371796;
            fixedRate = 1.3841695;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1625)
        {
            operatingRate = 0.0108773;
            dormantRate = 0.3389856;
            cyclingRate = 0.0619184;
            fixedRate = 0.0145726;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1626)
        {
            operatingRate = 0.0008827;
            dormantRate = 0.0026479;
            cyclingRate = 0.003517;
            fixedRate = 0.0003568;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1627)
        {
            operatingRate = 0.0186419;
            dormantRate = 0.950643;
            cyclingRate = 0.1694149;
            fixedRate = 0.0056024;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1628)
        {
            operatingRate = 0.0766708;
            dormantRate = 2.5128573;
            cyclingRate = 0.3233836;
            fixedRate = 0.1653016;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1629)
        {
            operatingRate = 0.0633936;
            dormantRate = 2.7259861;
            cyclingRate = 0.2610704;
            fixedRate = 0.2151248;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1630)
        {
            operatingRate = 0.1212009;
            dormantRate = 6.1184867;
            cyclingRate = 0.6478834;
            fixedRate = 0.2485436;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1631)
        {
            operatingRate = 0.048107;
            dormantRate = 3.7267871;
            cyclingRate = 0.4346893;
            fixedRate = 0.1707682;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1632)
        {
            operatingRate = 0.1298078;
            dormantRate = 0.0872547;
            cyclingRate = 0.7027604;
            fixedRate = 0.0365085;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1633)
        {
            operatingRate = 0.1199343;
            dormantRate = 9.5751997;
            cyclingRate = 0.3924477;
            fixedRate = 0.3608724;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1634)
        {
            operatingRate = 0.0061385;
            dormantRate = 0.803626;
            cyclingRate = 0.0325822;
            fixedRate = 0.0116812;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1635)
        {
            operatingRate = 0.0051377;
            dormantRate = 0.2857773;
            cyclingRate = 0.0155062;
            fixedRate = 0.0035639;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1636)
        {
            operatingRate = 0.032825;
            dormantRate = 0.0312763;
            cyclingRate = 0.1468059;
            fixedRate = 0.011091;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1637)
        {
            operatingRate = 1.137735;
            dormantRate = 2.7045401;
            cyclingRate = 2.626982;
            fixedRate = 0.5794457;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1638)
        {
            operatingRate = 0.0051602;
            dormantRate = 0.3813068;
            cyclingRate = 0.0337622;
            fixedRate = 0.0034288;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1639)
        {
            operatingRate = 0.0021569;
            dormantRate = 0.0042558;
            cyclingRate = 0.0067203;
            fixedRate = 0.0006768;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1640)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.008011913;
                dormantRate = 0.287491897;
                cyclingRate = 0.026064426;
                fixedRate = 0.022828295;
            }
            else
            {
                operatingRate = 0.0088297;
                dormantRate = 0.3185724;
                cyclingRate = 0.0313801;
                fixedRate = 0.024446;
            }
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1641)
        {
            operatingRate = 0.018169;
            dormantRate = 0.1479348;
            cyclingRate = 0.0334797;
            fixedRate = 0.0224719;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1642)
        {
            operatingRate = 0.0020129;
            dormantRate = 0.1911024;
            cyclingRate = 0.005191;
            fixedRate = 0.0045012;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        else if (type210 == 1643)
        {
            operatingRate = 0.1871445;
            dormantRate = 4.5453838;
            cyclingRate = 1.1776141;
            fixedRate = 0.1846414;
            growthRate = 0.0;
            operatingFractionReference = 0.54;
            operatingActivationEnergy = 1.0;
            dormantFractionReference = 0.46;
            dormantActivationEnergy = 1.0;
            cycleRateReference = 520.0;
            temperatureSwingReference = 27.52;
        }
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        // Activation energy 1.0 at an operating 35 gives exp(1.0 / 8.617E-05 × 0.00010895), about
        // 3.54.
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        // Declared at its assignment rather than with the other locals. The value is the same
        // either way, since it is set before the results loop reads it.
        double temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            index++;
        }
        // Same formula as category 212; the growth factor is always 1 here.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 208 has six subtypes, 1614 to 1619, which share growth 0.0, fraction references
    /// 0.38 and 0.62, activation energy 0.24 for both states, cycle reference 312.0 and swing
    /// reference 29.66. Subtypes 1615 to 1618 switch their base rates on the revision. There is no
    /// stress or joint term.
    /// </summary>
    private static int ComputeCategory208(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 741)
            {
                type208 = properties[index].Level;
            }
            index++;
        }
        // 1614 and 1619 use fixed rates. With every factor at 1, 1614 gives 0.0002248 + 0.0001896
        // + 0.000054 + 0.0000385 = 0.0005069.
        if (type208 == 1614)
        {
            operatingRate = 0.0002248;
            dormantRate = 0.0001896;
            cyclingRate = 5.4E-05;
            fixedRate = 3.85E-05;
            growthRate = 0.0;
            operatingFractionReference = 0.38;
            operatingActivationEnergy = 0.24;
            dormantFractionReference = 0.62;
            dormantActivationEnergy = 0.24;
            cycleRateReference = 312.0;
            temperatureSwingReference = 29.66;
        }
        else if (type208 == 1615)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.001038357;
                dormantRate = 0.001221499;
                cyclingRate = 0.000584473;
                fixedRate = 0.000120856;
            }
            else
            {
                operatingRate = 0.0007482;
                dormantRate = 0.0007388;
                cyclingRate = 0.0005737;
                fixedRate = 7.75E-05;
            }
            growthRate = 0.0;
            operatingFractionReference = 0.38;
            operatingActivationEnergy = 0.24;
            dormantFractionReference = 0.62;
            dormantActivationEnergy = 0.24;
            cycleRateReference = 312.0;
            temperatureSwingReference = 29.66;
        }
        else if (type208 == 1616)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.012419066;
                dormantRate = 0.007811309;
                cyclingRate = 0.008039606;
                fixedRate = 0.000762601;
            }
            else
            {
                operatingRate = 0.0150145;
                dormantRate = 0.0085063;
                cyclingRate = 0.008795;
                fixedRate = 0.0008498;
            }
            growthRate = 0.0;
            operatingFractionReference = 0.38;
            operatingActivationEnergy = 0.24;
            dormantFractionReference = 0.62;
            dormantActivationEnergy = 0.24;
            cycleRateReference = 312.0;
            temperatureSwingReference = 29.66;
        }
        else if (type208 == 1617)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000120711;
                dormantRate = 0.000155047;
                cyclingRate = 5.69959E-05;
                fixedRate = 3.99292E-05;
            }
            else
            {
                operatingRate = 0.0001214;
                dormantRate = 0.0001499;
                cyclingRate = 5.18E-05;
                fixedRate = 3.86E-05;
            }
            growthRate = 0.0;
            operatingFractionReference = 0.38;
            operatingActivationEnergy = 0.24;
            dormantFractionReference = 0.62;
            dormantActivationEnergy = 0.24;
            cycleRateReference = 312.0;
            temperatureSwingReference = 29.66;
        }
        else if (type208 == 1618)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.00025576;
                dormantRate = 0.000894614;
                cyclingRate = 0.000110835;
                fixedRate = 5.18046E-05;
            }
            else
            {
                operatingRate = 0.000247;
                dormantRate = 0.0009463;
                cyclingRate = 0.0001335;
                fixedRate = 5.1E-05;
            }
            growthRate = 0.0;
            operatingFractionReference = 0.38;
            operatingActivationEnergy = 0.24;
            dormantFractionReference = 0.62;
            dormantActivationEnergy = 0.24;
            cycleRateReference = 312.0;
            temperatureSwingReference = 29.66;
        }
        else if (type208 == 1619)
        {
            operatingRate = 9.13E-05;
            dormantRate = 0.000416;
            cyclingRate = 0.0001022;
            fixedRate = 1.82E-05;
            growthRate = 0.0;
            operatingFractionReference = 0.38;
            operatingActivationEnergy = 0.24;
            dormantFractionReference = 0.62;
            dormantActivationEnergy = 0.24;
            cycleRateReference = 312.0;
            temperatureSwingReference = 29.66;
        }
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        // With reference 312.0, a cycle rate of 156 gives 0.5 and 624 gives 2.
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        double temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            index++;
        }
        // Same formula as categories 210 and 212.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 214 has three subtypes, 1672 to 1674, with a joint rate of 0.00087 and
    /// StressFactor214 on the operating term. They share growth 0.2, fraction references 0.26 and
    /// 0.74, activation energy 0.4, cycle reference 508.77 and swing reference 73.0. Only 1672
    /// switches its rates on the revision.
    /// </summary>
    private static int ComputeCategory214(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double jointRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double stressFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 6)
            {
                stressRatio = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 753)
            {
                type214 = properties[index].Level;
            }
            index++;
        }
        if (type214 == 1672)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000587591;
                dormantRate = 0.00804373;
                cyclingRate = 0.004115107;
                fixedRate = 0.011585275;
            }
            else
            {
                operatingRate = 0.000393;
                dormantRate = 0.004602;
                cyclingRate = 0.001756;
                fixedRate = 0.01219;
            }
            jointRate = 0.00087;
            // With rate 0.2 and year 2003 the growth factor is exp(-2.0), about 0.135.
            growthRate = 0.2;
            operatingFractionReference = 0.26;
            operatingActivationEnergy = 0.4;
            dormantFractionReference = 0.74;
            dormantActivationEnergy = 0.4;
            cycleRateReference = 508.77;
            temperatureSwingReference = 73.0;
        }
        else if (type214 == 1673)
        {
            operatingRate = 0.000324;
            dormantRate = 0.001011;
            cyclingRate = 0.00203;
            jointRate = 0.00087;
            fixedRate = 0.02001;
            growthRate = 0.2;
            operatingFractionReference = 0.26;
            operatingActivationEnergy = 0.4;
            dormantFractionReference = 0.74;
            dormantActivationEnergy = 0.4;
            cycleRateReference = 508.77;
            temperatureSwingReference = 73.0;
        }
        else if (type214 == 1674)
        {
            operatingRate = 0.000576;
            dormantRate = 0.007286;
            cyclingRate = 0.00199;
            jointRate = 0.00087;
            fixedRate = 0.01636;
            growthRate = 0.2;
            operatingFractionReference = 0.26;
            operatingActivationEnergy = 0.4;
            dormantFractionReference = 0.74;
            dormantActivationEnergy = 0.4;
            cycleRateReference = 508.77;
            temperatureSwingReference = 73.0;
        }
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        // Unlike categories 204 and 215, this is computed once after the branch, so it is set even
        // for an unmatched subtype. A ratio of 0.5 gives 0.5^1.9 / 0.26, about 1.03.
        stressFactor = StressFactor214(stressRatio);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        // With reference 73.0 a difference of 36.5 gives 0.25.
        temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        double jointFactor = JointFactor(operatingTemperature, dormantTemperature, temperatureRise);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            // Joint rate under 223 and fixed rate under 226, with the stress factor under 214 and
            // the joint factor under 224.
            if (resultIds[index] == 223)
            {
                results[index] = Scale * jointRate;
            }
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 214)
            {
                results[index] = stressFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            if (resultIds[index] == 224)
            {
                results[index] = jointFactor;
            }
            index++;
        }
        // Same layout as category 204: stress on the operating term only, and the joint and fixed
        // terms outside growth.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor * stressFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + jointRate * jointFactor + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 215 has nine subtypes, 1675 to 1683, with a joint rate of 0.0015. The stress factor
    /// is set inside each branch: 1675 to 1678 take StressFactor215 of stressRatio, and 1679 to
    /// 1683 fix it at 1.0. An unmatched subtype leaves it at its initial 0.0.
    /// </summary>
    private static int ComputeCategory215(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double jointRate = 0.0;
        double fixedRate = 0.0;
        double growthFactor = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double stressFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 6)
            {
                stressRatio = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            if (propertyIds[index] == 718)
            {
                manufactureYear = properties[index].Level;
            }
            else if (propertyIds[index] == 755)
            {
                type215 = properties[index].Level;
            }
            index++;
        }
        // Shared by every subtype: fraction references 0.23 and 0.77, operating activation energy
        // 0.2 and dormant 0.3, cycle reference 754.38 and swing reference 80.0. Growth is 0.281
        // for 1675, 1677 and 1678, 0.269 for 1676 and 1681, and 0.397 for 1679, 1680, 1682 and
        // 1683.
        if (type215 == 1675)
        {
            operatingRate = 0.001586;
            dormantRate = 0.0007359;
            cyclingRate = 0.000965;
            jointRate = 0.0015;
            fixedRate = 0.02954;
            growthRate = 0.281;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            // A ratio of 0.5 gives about 0.989 when the revision is above zero and about 0.245
            // when it is 0.
            stressFactor = StressFactor215(stressRatio);
        }
        else if (type215 == 1676)
        {
            operatingRate = 0.000106;
            dormantRate = 0.0005206;
            cyclingRate = 5.36E-05;
            jointRate = 0.0015;
            fixedRate = 0.003106;
            growthRate = 0.269;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            stressFactor = StressFactor215(stressRatio);
        }
        else if (type215 == 1677)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000309072;
                dormantRate = 0.000165331;
                cyclingRate = 0.000152451;
                fixedRate = 0.009647709;
            }
            else
            {
                operatingRate = 0.000235;
                dormantRate = 0.0001657;
                cyclingRate = 0.00016;
                fixedRate = 0.008899;
            }
            jointRate = 0.0015;
            growthRate = 0.281;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            stressFactor = StressFactor215(stressRatio);
        }
        else if (type215 == 1678)
        {
            operatingRate = 0.000621;
            dormantRate = 0.0004759;
            cyclingRate = 0.000648;
            jointRate = 0.0015;
            fixedRate = 0.00754;
            growthRate = 0.281;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            stressFactor = StressFactor215(stressRatio);
        }
        else if (type215 == 1679)
        {
            operatingRate = 0.001049;
            dormantRate = 0.0004674;
            cyclingRate = 0.000225;
            jointRate = 0.0015;
            fixedRate = 0.04541;
            growthRate = 0.397;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            // Fixed at 1.0, so stressRatio has no effect on subtypes 1679 to 1683.
            // SelectApplicableIndices likewise lists the stress inputs only for 1675 to 1678.
            stressFactor = 1.0;
        }
        else if (type215 == 1680)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000278691;
                dormantRate = 0.000485175;
                cyclingRate = 0.000402219;
                fixedRate = 0.011950925;
            }
            else
            {
                operatingRate = 0.000195;
                dormantRate = 0.000333;
                cyclingRate = 0.000255;
                fixedRate = 0.01099;
            }
            jointRate = 0.0015;
            growthRate = 0.397;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            stressFactor = 1.0;
        }
        else if (type215 == 1681)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.00031442;
                dormantRate = 0.000613244;
                cyclingRate = 0.0011987701;
                fixedRate = 0.01759472;
            }
            else
            {
                operatingRate = 0.00022;
                dormantRate = 0.0004209;
                cyclingRate = 0.00076;
                fixedRate = 0.01618;
            }
            jointRate = 0.0015;
            growthRate = 0.269;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            stressFactor = 1.0;
        }
        else if (type215 == 1682)
        {
            operatingRate = 0.000143;
            dormantRate = 0.0002657;
            cyclingRate = 2.78E-05;
            jointRate = 0.0015;
            fixedRate = 0.002462;
            growthRate = 0.397;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            stressFactor = 1.0;
        }
        else if (type215 == 1683)
        {
            if (CodeRegistry.GetDataRevision() > 0)
            {
                operatingRate = 0.000812723;
                dormantRate = 0.000358721;
                cyclingRate = 0.001023603;
                fixedRate = 0.033310585;
            }
            else
            {
                operatingRate = 7.76E-05;
                dormantRate = 2.607E-05;
                cyclingRate = 1.93E-05;
                // With revision 0 and factors near 1, the state rates of 1683 add only about
                // 0.00012 against a fixed rate of 0.03433, so the fixed term dominates.
                fixedRate = 0.03433;
            }
            jointRate = 0.0015;
            growthRate = 0.397;
            operatingFractionReference = 0.23;
            operatingActivationEnergy = 0.2;
            dormantFractionReference = 0.77;
            dormantActivationEnergy = 0.3;
            cycleRateReference = 754.38;
            temperatureSwingReference = 80.0;
            stressFactor = 1.0;
        }
        // With rate 0.397 and year 2003 the factor is exp(-3.97), about 0.019.
        growthFactor = GrowthFactor(growthRate, manufactureYear);
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, 2.0);
        // Declared after the factor calls, like category 214, using the static temperatureRise.
        double jointFactor = JointFactor(operatingTemperature, dormantTemperature, temperatureRise);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 223)
            {
                results[index] = Scale * jointRate;
            }
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 209)
            {
                results[index] = growthFactor;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 214)
            {
                results[index] = stressFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            if (resultIds[index] == 224)
            {
                results[index] = jointFactor;
            }
            index++;
        }
        // Same layout as category 214, with the stress factor taken from the branch rather than
        // computed after it.
        failureRate = ((Scale * quantity) * (growthFactor * (operatingRate * operatingFractionFactor * operatingTemperatureFactor * stressFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor) + jointRate * jointFactor + fixedRate));
        return 1;
    }

    /// <summary>
    /// Category 312 has twelve subtypes, 2899 to 2910, chosen by a local typeCode from property
    /// 1160 that starts at 0 on every call. It has no growth factor and no joint term. An
    /// additional factor from condition 1161 multiplies the operating term, and a humidity factor
    /// multiplies the dormant term. Fraction, cycle and swing references are fixed after the
    /// branch, while activation energies and three exponents come from the branch.
    /// </summary>
    private static int ComputeCategory312(int category, int propertyCount, int[] propertyIds, Reading[] properties, int conditionCount, int[] conditionIds, Reading[] conditions, int resultCount, int[] resultIds, ref double failureRate, double[] results, ref double auxiliary)
    {
        int index = 0;
        int typeCode = 0;
        double operatingRate = 0.0;
        double dormantRate = 0.0;
        double cyclingRate = 0.0;
        double fixedRate = 0.0;
        double operatingFractionFactor = 0.0;
        double operatingTemperatureFactor = 0.0;
        double dormantFractionFactor = 0.0;
        double dormantTemperatureFactor = 0.0;
        double cycleRateFactor = 0.0;
        double temperatureSwingFactor = 0.0;
        double additionalFactor = 0.0;
        // These 1.0 defaults survive only for an unmatched subtype, where the exponents stay 1.0.
        // The humidity factor itself is always recomputed below.
        double humidityFactor = 1.0;
        double additionalValue = 0.0;
        double additionalExponent = 1.0;
        double swingExponent = 1.0;
        double humidityExponent = 1.0;
        index = 0;
        while (index < conditionCount)
        {
            if (conditionIds[index] == 0)
            {
                quantity = conditions[index].Level;
            }
            else if (conditionIds[index] == 719)
            {
                operatingFraction = conditions[index].Weight;
            }
            else if (conditionIds[index] == 722)
            {
                cycleRate = conditions[index].Weight;
            }
            else if (conditionIds[index] == 720)
            {
                operatingTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 721)
            {
                dormantTemperature = conditions[index].Weight;
            }
            else if (conditionIds[index] == 724)
            {
                temperatureRise = conditions[index].Weight;
            }
            else if (conditionIds[index] == 723)
            {
                relativeHumidity = conditions[index].Weight;
            }
            else if (conditionIds[index] == 1161)
            {
                // A local, reset to 0.0 on each call. Without condition 1161 the additional factor
                // is (0 + 1)^n = 1.
                additionalValue = conditions[index].Weight;
            }
            index++;
        }
        index = 0;
        while (index < propertyCount)
        {
            // Only property 1160 is read. manufactureYear and the static subtype selectors are not
            // touched by this category.
            if (propertyIds[index] == 1160)
            {
                typeCode = properties[index].Level;
            }
            index++;
        }
        // Subtypes 2901 and 2908 set identical values, so they give the same results.
        if (typeCode == 2899)
        {
            operatingRate = 0.0033;
            dormantRate = 5.5089;
            cyclingRate = 0.2543;
            fixedRate = 0.601;
            swingExponent = 0.1;
            humidityExponent = 10.0;
            additionalExponent = 5.0;
            // Activation energy 0.0 makes both temperature factors exactly 1 for this subtype, as
            // for 2901 and 2908.
            operatingActivationEnergy = 0.0;
            dormantActivationEnergy = 0.0;
        }
        else if (typeCode == 2900)
        {
            operatingRate = 0.0002;
            dormantRate = 0.3052;
            cyclingRate = 2.7951;
            fixedRate = 0.011;
            swingExponent = 2.0;
            humidityExponent = 10.0;
            additionalExponent = 5.0;
            operatingActivationEnergy = 0.1;
            dormantActivationEnergy = 0.1;
        }
        else if (typeCode == 2901)
        {
            operatingRate = 0.0008;
            dormantRate = 0.2169;
            cyclingRate = 0.007;
            fixedRate = 0.0221;
            swingExponent = 0.1;
            humidityExponent = 10.0;
            additionalExponent = 5.0;
            operatingActivationEnergy = 0.0;
            dormantActivationEnergy = 0.0;
        }
        else if (typeCode == 2902)
        {
            // An operating rate of 0.0 removes the operating term, so condition 1161 has no effect
            // on this subtype's failure rate.
            operatingRate = 0.0;
            dormantRate = 0.0055;
            cyclingRate = 0.003;
            fixedRate = 0.0001;
            swingExponent = 2.0;
            humidityExponent = 5.0;
            additionalExponent = 2.0;
            operatingActivationEnergy = 0.1;
            dormantActivationEnergy = 0.1;
        }
        else if (typeCode == 2903)
        {
            operatingRate = 0.0003;
            dormantRate = 0.0401;
            cyclingRate = 0.0201;
            fixedRate = 0.0148;
            swingExponent = 2.0;
            humidityExponent = 2.0;
            additionalExponent = 2.0;
            operatingActivationEnergy = 0.606;
            dormantActivationEnergy = 0.5;
        }
        else if (typeCode == 2904)
        {
            operatingRate = 0.0003;
            dormantRate = 0.0101;
            cyclingRate = 0.0093;
            fixedRate = 0.0014;
            swingExponent = 2.0;
            humidityExponent = 5.0;
            additionalExponent = 2.0;
            operatingActivationEnergy = 0.1;
            dormantActivationEnergy = 0.1;
        }
        else if (typeCode == 2905)
        {
            operatingRate = 0.0002;
            dormantRate = 0.0036;
            cyclingRate = 0.0031;
            fixedRate = 0.001;
            swingExponent = 1.0;
            humidityExponent = 5.0;
            additionalExponent = 2.0;
            operatingActivationEnergy = 0.7;
            dormantActivationEnergy = 0.7;
        }
        else if (typeCode == 2906)
        {
            operatingRate = 0.0001;
            dormantRate = 0.0004;
            cyclingRate = 0.0007;
            fixedRate = 0.0002;
            swingExponent = 2.0;
            humidityExponent = 2.0;
            additionalExponent = 2.0;
            operatingActivationEnergy = 0.654;
            dormantActivationEnergy = 0.5;
        }
        else if (typeCode == 2907)
        {
            operatingRate = 0.0005;
            dormantRate = 3.1766;
            cyclingRate = 0.2032;
            fixedRate = 0.0241;
            swingExponent = 2.0;
            humidityExponent = 2.0;
            additionalExponent = 2.0;
            operatingActivationEnergy = 0.654;
            dormantActivationEnergy = 0.5;
        }
        else if (typeCode == 2908)
        {
            operatingRate = 0.0008;
            dormantRate = 0.2169;
            cyclingRate = 0.007;
            fixedRate = 0.0221;
            swingExponent = 0.1;
            humidityExponent = 10.0;
            additionalExponent = 5.0;
            operatingActivationEnergy = 0.0;
            dormantActivationEnergy = 0.0;
        }
        else if (typeCode == 2909)
        {
            operatingRate = 0.0003;
            dormantRate = 1.4036;
            cyclingRate = 0.0945;
            fixedRate = 0.0091;
            swingExponent = 2.0;
            humidityExponent = 2.0;
            additionalExponent = 2.0;
            operatingActivationEnergy = 0.654;
            dormantActivationEnergy = 0.5;
        }
        else if (typeCode == 2910)
        {
            operatingRate = 0.0006;
            dormantRate = 0.0192;
            cyclingRate = 0.014;
            fixedRate = 0.0171;
            swingExponent = 2.0;
            humidityExponent = 2.0;
            additionalExponent = 2.0;
            operatingActivationEnergy = 0.5;
            dormantActivationEnergy = 0.1;
        }
        // Set after the branch for every subtype, including an unmatched one. These assignments
        // overwrite the static fields that other categories also read.
        operatingFractionReference = 0.25;
        dormantFractionReference = 0.75;
        cycleRateReference = 1000.0;
        temperatureSwingReference = 14.0;
        operatingFractionFactor = OperatingFractionFactor(operatingFraction, operatingFractionReference);
        operatingTemperatureFactor = OperatingTemperatureFactor(operatingActivationEnergy, operatingTemperature, temperatureRise);
        dormantFractionFactor = DormantFractionFactor(operatingFraction, dormantFractionReference);
        dormantTemperatureFactor = DormantTemperatureFactor(dormantActivationEnergy, dormantTemperature);
        cycleRateFactor = CycleRateFactor(cycleRate, cycleRateReference);
        // The swing exponent varies by subtype among 0.1, 1.0 and 2.0. With 0.1 the factor stays
        // near 1: a difference of 28 gives 2^0.1, about 1.072.
        temperatureSwingFactor = TemperatureSwingFactor(operatingTemperature, dormantTemperature, temperatureSwingReference, temperatureRise, swingExponent);
        // The value is raised as (value + 1) over 1 to the exponent: 0 gives 1, and 1 with
        // exponent 5 gives 32.
        additionalFactor = AdditionalFactor(additionalValue, 1.0, additionalExponent);
        // relativeHumidity is multiplied by 100 first. 0.49 gives (49 + 1) / 50 = 1 for any
        // exponent, and 0.5 with exponent 10 gives 1.02^10, about 1.219.
        humidityFactor = HumidityFactor(100.0 * relativeHumidity, 50.0, humidityExponent);
        index = 0;
        while (index < resultCount)
        {
            if (resultIds[index] == 211)
            {
                results[index] = Scale * operatingRate;
            }
            if (resultIds[index] == 215)
            {
                results[index] = Scale * dormantRate;
            }
            if (resultIds[index] == 220)
            {
                results[index] = Scale * cyclingRate;
            }
            if (resultIds[index] == 226)
            {
                results[index] = Scale * fixedRate;
            }
            if (resultIds[index] == 212)
            {
                results[index] = operatingFractionFactor;
            }
            if (resultIds[index] == 213)
            {
                results[index] = operatingTemperatureFactor;
            }
            if (resultIds[index] == 216)
            {
                results[index] = dormantFractionFactor;
            }
            if (resultIds[index] == 217)
            {
                results[index] = dormantTemperatureFactor;
            }
            if (resultIds[index] == 221)
            {
                results[index] = cycleRateFactor;
            }
            if (resultIds[index] == 222)
            {
                results[index] = temperatureSwingFactor;
            }
            // Ids 298 and 299 are written only by this category. It writes no id 209, since there
            // is no growth factor.
            if (resultIds[index] == 298)
            {
                results[index] = additionalFactor;
            }
            if (resultIds[index] == 299)
            {
                results[index] = humidityFactor;
            }
            index++;
        }
        // No growth factor and no joint term; the fixed rate is added to the three state terms
        // directly under Scale times quantity. For 2906 with every factor at 1 the sum is 0.0001 +
        // 0.0004 + 0.0007 + 0.0002 = 0.0014.
        failureRate = ((Scale * quantity) * (operatingRate * operatingFractionFactor * operatingTemperatureFactor * additionalFactor + dormantRate * dormantFractionFactor * dormantTemperatureFactor * humidityFactor + cyclingRate * cycleRateFactor * temperatureSwingFactor + fixedRate));
        return 1;
    }

    /// <summary>
    /// Maps codes 1530 to 1566 to three fixed dimensions, written as length, width and height. The
    /// most frequent triple is 55, 14 and 40. A matched code returns at once, so each code sets all
    /// three outputs together.
    /// </summary>
    public static int GetGeometry(int code, ref double length, ref double width, ref double height)
    {
        if (code == 1530)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1531)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1532)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        // 1533 and 1539 share the larger triple of 71, 14 and 50.
        if (code == 1533)
        {
            length = 71.0;
            width = 14.0;
            height = 50.0;
            return 1;
        }

        if (code == 1534)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1535)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1536)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1537)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1538)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1539)
        {
            length = 71.0;
            width = 14.0;
            height = 50.0;
            return 1;
        }

        if (code == 1540)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1541)
        {
            length = 35.0;
            width = 17.0;
            height = 40.0;
            return 1;
        }

        if (code == 1542)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1543)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1544)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1545)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1546)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1547)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1548)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1549)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1550)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1551)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        // Codes 1552 to 1557 keep width 14 and height 40 and vary only length: 34, 40, 58, 31, 24
        // and 17.
        if (code == 1552)
        {
            length = 34.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1553)
        {
            length = 40.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1554)
        {
            length = 58.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1555)
        {
            length = 31.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1556)
        {
            length = 24.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1557)
        {
            length = 17.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1558)
        {
            length = 55.0;
            width = 14.0;
            height = 40.0;
            return 1;
        }

        if (code == 1559)
        {
            length = 35.0;
            width = 19.0;
            height = 40.0;
            return 1;
        }

        if (code == 1560)
        {
            length = 30.0;
            width = 23.0;
            height = 40.0;
            return 1;
        }

        if (code == 1561)
        {
            length = 40.0;
            width = 14.0;
            height = 50.0;
            return 1;
        }

        // 1562 and 1563 share 55, 14 and 80, the tallest pair after 1565 at 90.
        if (code == 1562)
        {
            length = 55.0;
            width = 14.0;
            height = 80.0;
            return 1;
        }

        if (code == 1563)
        {
            length = 55.0;
            width = 14.0;
            height = 80.0;
            return 1;
        }

        if (code == 1564)
        {
            length = 40.0;
            width = 20.0;
            height = 70.0;
            return 1;
        }

        if (code == 1565)
        {
            length = 60.0;
            width = 14.0;
            height = 90.0;
            return 1;
        }

        if (code == 1566)
        {
            length = 55.0;
            width = 23.0;
            height = 50.0;
            return 1;
        }

        // Codes outside 1530 to 1566 arrive here with the three outputs as the caller passed them,
        // and still get 1.
        return 1;
    }

    /// <summary>
    /// Maps codes 1567 to 1576 to a factor and a reference. An unmatched code leaves both outputs
    /// unchanged, and 1 is returned either way.
    /// </summary>
    public static int GetScaleParameters(int code, ref double factor, ref double reference)
    {
        if (code == 1567)
        {
            factor = 0.5;
            reference = 1000.0;
        }
        else if (code == 1568)
        {
            factor = 0.25;
            reference = 2982.0;
        }
        else if (code == 1569)
        {
            // The factor 0.8 recurs for 1569, 1572, 1575 and 1576, so only the reference tells
            // those four apart.
            factor = 0.8;
            reference = 1491.0;
        }
        else if (code == 1570)
        {
            factor = 0.3;
            reference = 368.0;
        }
        else if (code == 1571)
        {
            factor = 0.1;
            reference = 50.0;
        }
        else if (code == 1572)
        {
            factor = 0.8;
            reference = 184.0;
        }
        else if (code == 1573)
        {
            factor = 0.25;
            reference = 1008.0;
        }
        else if (code == 1574)
        {
            factor = 0.45;
            reference = 263.0;
        }
        else if (code == 1575)
        {
            factor = 0.8;
            reference = 50.0;
        }
        else if (code == 1576)
        {
            factor = 0.8;
            reference = 368.0;
        }
        return 1;
    }

    /// <summary>
    /// Computes exp(-rate × (year − 1993)): 1 at 1993, below 1 for later years with a positive
    /// rate, and above 1 for earlier ones. The year is cast to double before the subtraction. A
    /// rate of 0.0 gives 1 for any year.
    /// </summary>
    private static double GrowthFactor(double rate, int year)
    {
        return Exponential((0.0 - rate) * ((double)year - 1993.0));
    }

    /// <summary>
    /// Computes (value / reference)^exponent through Math.Pow. A value of 0 gives 0 for the
    /// positive exponents passed in category 203, and a negative value gives NaN for a fractional
    /// exponent.
    /// </summary>
    private static double RatingFactor(double value, double reference, double exponent)
    {
        return Power(value / reference, exponent);
    }

    /// <summary>
    /// Linear: fraction over reference. With reference 0.23, a fraction of 0.46 gives 2 and 0 gives
    /// 0.
    /// </summary>
    private static double OperatingFractionFactor(double fraction, double reference)
    {
        return fraction / reference;
    }

    /// <summary>
    /// Computes exp(-activationEnergy / 8.617E-05 × (1 / (temperature + rise + 273) − 1 / 298)). It
    /// equals 1 when temperature plus rise is 25, and with a positive activation energy it rises
    /// above 1 for hotter inputs and falls below 1 for colder ones. An activation energy of 0 gives
    /// 1 everywhere.
    /// </summary>
    private static double OperatingTemperatureFactor(double activationEnergy, double temperature, double rise)
    {
        return Exponential((0.0 - activationEnergy) / 8.617E-05 * (1.0 / (temperature + rise + 273.0) - 1.0 / 298.0));
    }

    /// <summary>
    /// Computes (stress / reference)^exponent. The int exponent is widened to double for Math.Pow,
    /// so a negative ratio with these whole exponents gives a signed result rather than NaN.
    /// </summary>
    private static double StressFactor(double stress, double reference, int exponent)
    {
        return Power(stress / reference, exponent);
    }

    /// <summary>
    /// Both revisions use stress^2.43 / 0.185, about 1.003 at 0.5. With revision above zero, ratios
    /// of 0.3 and below return 0.29, close to the curve's own value of about 0.290 at 0.3. That
    /// branch also keeps zero and negative ratios away from Math.Pow.
    /// </summary>
    private static double StressFactor204(double stress)
    {
        if (CodeRegistry.GetDataRevision() > 0)
        {
            if (stress <= 0.3)
            {
                return 0.29;
            }

            return Power(stress, 2.43) / 0.185;
        }

        return Power(stress, 2.43) / 0.185;
    }

    /// <summary>
    /// Both revisions use stress^1.9 / 0.26, about 1.03 at 0.5 and 0.39 at 0.3. With revision above
    /// zero, ratios of 0.3 and below return 0.37 instead.
    /// </summary>
    private static double StressFactor214(double stress)
    {
        if (CodeRegistry.GetDataRevision() > 0)
        {
            if (stress <= 0.3)
            {
                return 0.37;
            }

            return Power(stress, 1.9) / 0.26;
        }

        return Power(stress, 1.9) / 0.26;
    }

    /// <summary>
    /// Computes 0.21 × exp(k × stress), with k = 3.1 when the revision is above zero and 0.31
    /// otherwise. A ratio of 0 gives 0.21 under either revision, and Exp gives a finite positive
    /// value for any negative ratio.
    /// </summary>
    private static double StressFactor215(double stress)
    {
        if (CodeRegistry.GetDataRevision() > 0)
        {
            return 0.21 * Exponential(3.1 * stress);
        }

        return 0.21 * Exponential(0.31 * stress);
    }

    /// <summary>
    /// Computes (stress / 0.29)^0.39; 0.145 gives 0.5^0.39, about 0.763. A negative value gives NaN
    /// through Math.Pow.
    /// </summary>
    private static double SecondaryStressFactor(double stress)
    {
        return Power(stress / 0.29, 0.39);
    }

    /// <summary>
    /// Computes (1 − fraction) / reference. A fraction of 1 gives 0, and a fraction above 1 gives a
    /// negative factor.
    /// </summary>
    private static double DormantFractionFactor(double fraction, double reference)
    {
        return (1.0 - fraction) / reference;
    }

    /// <summary>
    /// Same exponential form as the operating factor but without a rise: 1 at a dormant temperature
    /// of 25, and about 1.28 at 45 with activation energy 0.1.
    /// </summary>
    private static double DormantTemperatureFactor(double activationEnergy, double temperature)
    {
        return Exponential((0.0 - activationEnergy) / 8.617E-05 * (1.0 / (temperature + 273.0) - 1.0 / 298.0));
    }

    /// <summary>
    /// The dormant temperature factor times (humidity / 0.5)^3. The exponent 3.0 is a whole number,
    /// so Math.Pow keeps the sign of a negative humidity rather than returning NaN.
    /// </summary>
    private static double DormantHumidityFactor(double activationEnergy, double temperature, double humidity)
    {
        return Exponential((0.0 - activationEnergy) / 8.617E-05 * (1.0 / (temperature + 273.0) - 1.0 / 298.0)) * Power(humidity / 0.5, 3.0);
    }

    /// <summary>
    /// Linear: rate over reference, so doubling the cycle rate doubles the factor.
    /// </summary>
    private static double CycleRateFactor(double rate, double reference)
    {
        return rate / reference;
    }

    /// <summary>
    /// The difference is temperature plus rise minus the dormant temperature. A negative difference
    /// returns 0 before Math.Pow, which would otherwise give NaN for fractional exponents such as
    /// 4.8 or 0.1. A difference of exactly 0 reaches Math.Pow and gives 0 for the positive
    /// exponents used here.
    /// </summary>
    private static double TemperatureSwingFactor(double temperature, double dormantTemperatureValue, double reference, double rise, double exponent)
    {
        if (temperature + rise - dormantTemperatureValue < 0.0)
        {
            return 0.0;
        }

        return Power((temperature + rise - dormantTemperatureValue) / reference, exponent);
    }

    /// <summary>
    /// Same difference and guard as TemperatureSwingFactor, with the reference fixed at 44 and the
    /// exponent at 2.26: a difference of 22 gives 0.5^2.26, about 0.209.
    /// </summary>
    private static double JointFactor(double temperature, double dormantTemperatureValue, double rise)
    {
        if (temperature + rise - dormantTemperatureValue < 0.0)
        {
            return 0.0;
        }

        return Power((temperature + rise - dormantTemperatureValue) / 44.0, 2.26);
    }

    /// <summary>
    /// Adds 1 before dividing, so with the reference of 1 used in category 312 an input of 0 gives
    /// 1 for any exponent.
    /// </summary>
    private static double AdditionalFactor(double value, double reference, double exponent)
    {
        return Power((value + 1.0) / reference, exponent);
    }

    /// <summary>
    /// Same formula as AdditionalFactor. Category 312 passes the humidity times 100 with a
    /// reference of 50, so an input of 49 gives 1.
    /// </summary>
    private static double HumidityFactor(double value, double reference, double exponent)
    {
        return Power((value + 1.0) / reference, exponent);
    }

    /// <summary>
    /// Wraps Math.Exp; arguments above about 709 return positive infinity.
    /// </summary>
    private static double Exponential(double value)
    {
        return System.Math.Exp(value);
    }

    /// <summary>
    /// Wraps Math.Pow: Pow(0, 0) is 1, and a negative base with a non-integer exponent gives NaN.
    /// </summary>
    private static double Power(double value, double exponent)
    {
        return System.Math.Pow(value, exponent);
    }

    /// <summary>
    /// Returns positions into ids, not the ids themselves, for the inputs that apply. When the
    /// subtype under id 755 is 1675 to 1678, the stress-related positions come first, followed by
    /// the positions chosen by the mode entry's Level. Each id keeps only its last position, so a
    /// repeated id contributes once. An absent or unrecognised mode adds no mode positions, and a
    /// count of 0 returns an empty list.
    /// </summary>
    public static List<int> SelectApplicableIndices(int count, int[] ids, Reading[] readings)
    {
        List<int> list = new List<int>();
        // Every position starts at -1, meaning the id was not seen; mode starts at -1, which
        // matches no case below.
        int modeIndex = -1;
        int mode = -1;
        int index724 = -1;
        int index725 = -1;
        int index726 = -1;
        int index727 = -1;
        int index728 = -1;
        int index7 = -1;
        int typeIndex = -1;
        int index365 = -1;
        int index6 = -1;
        int index366 = -1;
        int index367 = -1;
        int typeCode = -1;
        for (int i = 0; i < count; i++)
        {
            // These thirteen ids all act as the mode selector. If several are present, the last
            // one scanned wins, and the loop moves on without checking the switch.
            if (ids[i] == 734 || ids[i] == 736 || ids[i] == 738 || ids[i] == 740 || ids[i] == 742 || ids[i] == 744 || ids[i] == 752 || ids[i] == 754 || ids[i] == 756 || ids[i] == 746 || ids[i] == 748 || ids[i] == 750 || ids[i] == 1159)
            {
                modeIndex = i;
                continue;
            }

            // Ids not listed are ignored. 724 and 6 are the same numbers the category methods read
            // as temperatureRise and stressRatio.
            switch (ids[i])
            {
                case 724:
                    index724 = i;
                    break;
                case 725:
                    index725 = i;
                    break;
                case 726:
                    index726 = i;
                    break;
                case 727:
                    index727 = i;
                    break;
                case 728:
                    index728 = i;
                    break;
                case 7:
                    index7 = i;
                    break;
                case 755:
                    typeIndex = i;
                    break;
                case 365:
                    index365 = i;
                    break;
                case 6:
                    index6 = i;
                    break;
                case 366:
                    index366 = i;
                    break;
                case 367:
                    index367 = i;
                    break;
            }
        }
        if (typeIndex != -1)
        {
            // readings is indexed in step with ids, so it must be at least as long as the recorded
            // position. Id 755 is also the property ComputeCategory215 reads into type215, and
            // 1675 to 1678 are the subtypes there that apply StressFactor215.
            typeCode = readings[typeIndex].Level;
        }

        // Only subtypes 1675 to 1678 list the stress-related inputs. Their positions come before
        // the mode-dependent ones in the result.
        if (typeCode == 1675 || typeCode == 1676 || typeCode == 1677 || typeCode == 1678)
        {
            // Added in the fixed order 365, 6, 366, 367, whatever their order in the input.
            if (index365 != -1)
            {
                list.Add(index365);
            }

            if (index6 != -1)
            {
                list.Add(index6);
            }

            if (index366 != -1)
            {
                list.Add(index366);
            }

            if (index367 != -1)
            {
                list.Add(index367);
            }
        }

        if (modeIndex != -1)
        {
            mode = readings[modeIndex].Level;
        }

        // A mode of -1 (no mode entry) or any code outside 1525 to 1529 matches no case and leaves
        // the list as it is.
        switch (mode)
        {
            // 1525 adds all of 724 to 728 and 7. The other modes each drop some: 1526 drops 724,
            // 1527 drops 725 and 727, 1528 drops 726 and 727, and 1529 drops 728 and 7.
            case 1525:
                {
                    if (index724 != -1)
                    {
                        list.Add(index724);
                    }

                    if (index725 != -1)
                    {
                        list.Add(index725);
                    }

                    if (index726 != -1)
                    {
                        list.Add(index726);
                    }

                    if (index727 != -1)
                    {
                        list.Add(index727);
                    }

                    if (index728 != -1)
                    {
                        list.Add(index728);
                    }

                    if (index7 != -1)
                    {
                        list.Add(index7);
                    }

                    break;
                }
            case 1526:
                {
                    if (index725 != -1)
                    {
                        list.Add(index725);
                    }

                    if (index726 != -1)
                    {
                        list.Add(index726);
                    }

                    if (index727 != -1)
                    {
                        list.Add(index727);
                    }

                    if (index728 != -1)
                    {
                        list.Add(index728);
                    }

                    if (index7 != -1)
                    {
                        list.Add(index7);
                    }

                    break;
                }
            // Example: ids [755, 6, 734, 724, 7], with readings[0].Level 1676 and
            // readings[2].Level 1527, return [1, 3, 4]. Position 1 is the stress id 6, then 724 at
            // 3 and 7 at 4; 726 and 728 are absent.
            case 1527:
                {
                    if (index724 != -1)
                    {
                        list.Add(index724);
                    }

                    if (index726 != -1)
                    {
                        list.Add(index726);
                    }

                    if (index728 != -1)
                    {
                        list.Add(index728);
                    }

                    if (index7 != -1)
                    {
                        list.Add(index7);
                    }

                    break;
                }
            case 1528:
                {
                    if (index724 != -1)
                    {
                        list.Add(index724);
                    }

                    if (index725 != -1)
                    {
                        list.Add(index725);
                    }

                    if (index728 != -1)
                    {
                        list.Add(index728);
                    }

                    if (index7 != -1)
                    {
                        list.Add(index7);
                    }

                    break;
                }
            case 1529:
                {
                    if (index724 != -1)
                    {
                        list.Add(index724);
                    }

                    if (index725 != -1)
                    {
                        list.Add(index725);
                    }

                    if (index726 != -1)
                    {
                        list.Add(index726);
                    }

                    if (index727 != -1)
                    {
                        list.Add(index727);
                    }

                    break;
                }
        }

        // Positions appear in the order they were added: stress positions, then mode positions in
        // each case's listed order.
        return list;
    }

    /// <summary>
    /// Every member is static, so an instance carries no state and these methods are called on the
    /// class itself.
    /// </summary>
    public ComponentCalculator()
    {
    }
}
