/*
 * Computes an item's failure rate and its separate multiplying factors from coded attributes and
 * operating conditions. CalculateByCode picks a per-category method by category number. For
 * categories 157 to 159 it instead joins attributes and conditions into one list and hands them to
 * RateCalculator. Each category method scans the condition and attribute arrays for known ids,
 * stores what it finds in shared static fields, and picks a base rate by type code and by the
 * standard code from CodeRegistry. It then multiplies that rate by temperature, quality and stress
 * factors from the three private helpers. The public BaseRate scales every result, so all rates
 * are zero while it stays at 0.0; CollectApplicableIndices is a separate query that returns
 * positions in similar id arrays.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Every field and method except the constructor is static. The static fields at the end act as
/// scratch storage that every category method writes and reads, so no instance state takes part in
/// a calculation.
/// </summary>
class ResultCalculator {
    public ResultCalculator()
        : base() {
    }
    /// <summary>
    /// Multiplies every failure rate and every kind-0 factor slot written by the category methods
    /// here. At the default 0.0 both come out 0 whatever the other inputs are. Being public and
    /// static, one value is shared by all callers and all categories until someone assigns it.
    /// </summary>
    public static double BaseRate = 0.0;
    /// <summary>
    /// Ignores every argument, leaves message as passed and always returns 1. It reads no field and
    /// writes none, so it has no effect on later calculations.
    /// </summary>
    public static int NoOpCalculate(int itemId, int category, int conditionCount, int[] conditionIds, Reading[] conditions, int attributeCount, int[] attributeIds, Reading[] attributes, ref string message) {
        return 1;
    }

    /// <summary>
    /// Dispatches on category and returns the chosen method's result: 1 for every per-category
    /// method here, RateCalculator's code for 157 to 159, or 0 when no branch matches. On the 0
    /// path failureRate and factors are left as passed, but activationEnergy has already been
    /// reset. The per-category methods take attributes before conditions, the reverse of this
    /// method's parameter order, so the arguments are reordered at each call.
    /// </summary>
    public static int CalculateByCode(int itemId, int category, int conditionCount, int[] conditionIds, Reading[] conditions, int attributeCount, int[] attributeIds, Reading[] attributes, int factorCount, int[] factorKinds, ref double failureRate, double[] factors, ref double activationEnergy) {
        // Reset first so a path that never calls TemperatureFactor reports 0 rather than the
        // caller's old value. Such paths include category 27, the fixed-temperature types of
        // categories 25 and 26, the 157 to 159 path and an unknown category.
        activationEnergy = 0.0;
        // The tests are independent equality checks, so their order does not change the outcome.
        // Any number not tested, such as 1 to 4 or 28, falls through to return 0.
        if (category == 5) {
            return CalculateCategory5(itemId, category, attributeCount, attributeIds, attributes, 
                conditionCount, conditionIds, conditions, factorCount, factorKinds, 
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 7) {
            return CalculateCategory7(itemId, category, attributeCount, attributeIds, attributes, 
                conditionCount, conditionIds, conditions, factorCount, factorKinds, 
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 8) {
            return CalculateCategory8(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 9) {
            return CalculateCategory9(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 10) {
            return CalculateCategory10(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 6) {
            return CalculateCategory6(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 11) {
            return CalculateCategory11(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 12) {
            return CalculateCategory12(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 13) {
            return CalculateCategory13(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 14) {
            return CalculateCategory14(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 15) {
            return CalculateCategory15(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 16) {
            return CalculateCategory16(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 17) {
            return CalculateCategory17(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 18) {
            return CalculateCategory18(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 19) {
            return CalculateCategory19(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 20) {
            return CalculateCategory20(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 21) {
            return CalculateCategory21(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 22) {
            return CalculateCategory22(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 23) {
            return CalculateCategory23(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 24) {
            return CalculateCategory24(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 25) {
            return CalculateCategory25(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 26) {
            return CalculateCategory26(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        if (category == 27) {
            return CalculateCategory27(itemId, category, attributeCount, attributeIds, attributes,
                conditionCount, conditionIds, conditions, factorCount, factorKinds,
                ref failureRate, factors, ref activationEnergy);
        }
        // Categories 157, 158 and 159 are not computed in this class. Attributes and conditions
        // are copied into one pair of arrays and passed to RateCalculator.EvaluateArrheniusRate
        // with the combined count. activationEnergy is not passed on, so it stays 0 on this path.
        if (category == 157 || category == 158 || category == 159) {
            // Sized from the two counts, not from the array lengths. For attributeCount 3 and
            // conditionCount 2 the combined arrays have 5 slots, with the conditions at positions
            // 3 and 4.
            int[] combinedIds = new int[attributeCount + conditionCount];
            Reading[] combinedReadings = new Reading[attributeCount + conditionCount];
            // Attributes fill positions 0 to attributeCount - 1, keeping their original order, so
            // any position-based reading of the combined list sees attributes first.
            for (int j = 0; j < attributeCount; j++) {
                combinedIds[j] = attributeIds[j];
                combinedReadings[j] = attributes[j];
            }
            // Conditions start right after the last attribute, at offset attributeCount + k.
            for (int k = 0; k < conditionCount; k++) {
                combinedIds[attributeCount + k] = conditionIds[k];
                combinedReadings[attributeCount + k] = conditions[k];
            }
            // RateCalculator's return value goes back to the caller unchanged, so on this path the
            // code need not be 1.
            return RateCalculator.EvaluateArrheniusRate(category, attributeCount + conditionCount, 
                combinedIds, combinedReadings, factorCount, factorKinds, ref failureRate, factors);
        }
        // Unknown category: nothing is computed, and 0 tells the caller that no method handled it.
        return 0;
    }

    /// <summary>
    /// Category 22. The base rate depends on the type code from attribute 33 and on the standard,
    /// and it is multiplied by the element count from attribute 40 for every type except 138. No
    /// stress input is read, so stress does not change the rate.
    /// </summary>
    private static int CalculateCategory22(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        // All four factor locals start at 0.0. A type code outside 137 to 143 therefore leaves
        // baseRate at 0 and the final rate at 0.
        int i;
        double baseRate = 0.0,
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        // Read on every call, so a change in the registry between calls changes which branch
        // applies. The branches below single out 2, 3 and 4 and treat every other value alike.
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        // Condition scan: id 5 gives the operating temperature from Weight and id 0 the quantity
        // from Level. Other ids are skipped, and when an id repeats, the last entry wins.
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                // Written to the shared static field, not to a local. A later call of any category
                // whose input lacks id 5 computes with this temperature.
                temperature = conditions[i].Weight;
            } 
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        // Attribute scan. An id missing from this call leaves its static field as an earlier call,
        // of any category, set it, since nothing resets the fields. Every static field starts at 0
        // before its first write.
        while (i < attributeCount) {
            if (attributeIds[i] == 33) {
                category22Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 40) {
                elementCount = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // Base-rate table by type and standard. For example, type 138 gives about 0.4 under
        // standard 2, 0.19 under 3, 0.29 under 4 and 0.5 under any other standard.
        if (category22Type == 137) {
            if (standard == 2 || standard == 3 || standard == 4) {
                // Types 137 and 139 use one rate for standards 2 to 4 and a higher one for every
                // other standard; types 141 to 143 follow the same pattern.
                baseRate = 2.2000000476837158;
            }
            else {
                baseRate = 5.0;
            }
        }
        else if (category22Type == 138) {
            if (standard == 2) {
                baseRate = 0.40000000596046448;
            }
            else if (standard == 3) {
                baseRate = 0.18999999761581421;
            }
            else if (standard == 4) {
                baseRate = 0.28999999165534973;
            }
            else {
                baseRate = 0.5;
            }
        }
        else if (category22Type == 139) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 30.0;
            }
            else {
                baseRate = 100.0;
            }
        }
        else if (category22Type == 140) {
            if (standard == 2) {
                baseRate = 0.10000000149011612;
            }
            else if (standard == 3) {
                baseRate = 0.029999999329447746;
            }
            else if (standard == 4) {
                baseRate = 0.039999999105930328;
            }
            else {
                baseRate = 0.20000000298023224;
            }
        }
        else if (category22Type == 141) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.12999999523162842;
            }
            else {
                baseRate = 0.20000000298023224;
            }
        }
        else if (category22Type == 142) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.10000000149011612;
            }
            else {
                baseRate = 0.20000000298023224;
            }
        }
        else if (category22Type == 143) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.10000000149011612;
            }
            else {
                baseRate = 0.20000000298023224;
            }
        }
        // No stress condition is read in this category, so the stress factor is fixed at exactly
        // 1.
        stressFactor = 1.0;
        // Curve 7 selects the 0.4 entry of the energy table, and the call also sets
        // activationEnergy to 0.4.
        temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        // A quality code outside the four known ones gives factor 0, and so a zero rate.
        qualityFactor = QualityFactor(qualityLevel);
        // Type 138 is rated as one unit, while the other types scale with elementCount. For
        // example, type 137 under standard 3 with elementCount 4 gives about 2.2 * 4 = 8.8. An
        // elementCount of 0, as when attribute 40 has never been supplied in any call, makes those
        // rates 0.
        if (category22Type != 138) {
            baseRate *= elementCount;
        }
        // Fills the caller's factors array in step with factorKinds: kind 2 gets the temperature
        // factor, 3 the stress factor, 1 the quality factor and 0 the base rate scaled by
        // BaseRate. Any other kind value leaves its slot untouched. Both arrays must have at least
        // factorCount entries.
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Quantity multiplies only the total, not the kind-0 factor. Example: BaseRate 1, quantity
        // 2, baseRate 0.5, temperature factor 1, quality factor 3 and stress factor 1 give a
        // failure rate of 3.0.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        // Always 1, also when a zero factor made the rate 0, so the return value says nothing
        // about whether the inputs were recognised.
        return 1;
    }

    /// <summary>
    /// Category 23. The base rate is a fixed part plus a per-count part, with the count taken from
    /// attribute 39. Stress comes from condition 8 through stress curve 3, and temperature through
    /// curve 7.
    /// </summary>
    private static int CalculateCategory23(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            else if (conditionIds[i] == 8) {
                // Weight is multiplied by 100 before use. A Weight of 0.5 becomes 50, the
                // reference point at which StressFactor returns exactly 1.
                stressPercent = 100.0*conditions[i].Weight;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 34) {
                category23Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 39) {
                category23Count = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // Example: type 144 with category23Count 3 gives about 5.1 + 2.6 * 3 = 12.9 under standard
        // 2. Under any standard other than 2 to 4 it gives 10 + 5 * 3 = 25.
        if (category23Type == 144) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684 + 2.5999999046325684 *category23Count;
            }
            else {
                baseRate = 10.0 + 5.0 * category23Count;
            }
        }
        else if (category23Type == 2261) {
            // Type 2261 uses 1.99 under every standard and has no count term.
            baseRate =1.99;
        }
        else if (category23Type == 145) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684 + 0.37999999523162842 * category23Count;
            }
            else {
                baseRate = 10.0 + 5.0 * category23Count;
            }
        }
        else if (category23Type == 146) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.6999998092651367 + 2.5999999046325684 * category23Count;
            }
            else {
                baseRate = 15.0 + 5.0*category23Count;
            }
        }
        // Curve 3 has slope 0.013, so stressPercent 70 gives exp(0.013 * 20), about 1.30. If no
        // condition 8 has ever been read, stressPercent is 0 and the factor is exp(-0.65), about
        // 0.52. stressPercent is shared with categories 14, 17, 18, 20 and 24, so a value one of
        // them left is used here when condition 8 is absent.
        stressFactor = StressFactor(3, stressPercent);
        temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        qualityFactor = QualityFactor(qualityLevel);
        // Unlike categories with a fixed stress factor, the kind-3 slot here receives the
        // condition-dependent value computed above.
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 146 under standard 1 with count 2 gives a base rate of 15 + 5 * 2 = 25.
        // With BaseRate 1, quantity 1, quality code 6, 40 degrees and condition 8 Weight 0.5,
        // every other factor is 1, so the rate is 25.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 16. Four type codes from attribute 27 map to base rates that differ only by
    /// standard. Temperature uses curve 7 and stress is fixed at 1.
    /// </summary>
    private static int CalculateCategory16(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 27) {
                category16Type = attributes[i].Level; 
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }
        // Types 81 and 186 share the same two rates. Any other code keeps baseRate at 0.
        if (category16Type == 80) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 2.0999999046325684;
            }
            else {
                baseRate = 4.0;
            }
        }
        else if (category16Type == 81) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684;
            }
            else {
                baseRate = 10.0;
            }
        }
        else if (category16Type == 82) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.6999998092651367;
            }
            else {
                baseRate = 15.0;
            }
        }
        else if (category16Type == 186) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684;
            }
            else {
                baseRate = 10.0;
            }
        }
        stressFactor = 1.0;

        // Curve 7 (0.4) applies to every type. At 40 degrees the factor is 1, and at 80 degrees it
        // is exp(0.4 * (1/313 - 1/353) / 8.62e-5), about 5.4.
        temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        qualityFactor = QualityFactor(qualityLevel);
        // The kind-3 slot always receives 1 here because stressFactor was fixed above.
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 80 under standard 1 gives 4.0. With BaseRate 1, quantity 3, 40 degrees and
        // quality code 5 (factor 3), the rate is 4 * 3 * 3 = 36.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 14. Many type codes from attribute 25 each fix a base rate by standard together
    /// with their own stress and temperature curves. Types 42 to 50 multiply two stress factors,
    /// from conditions 8 and 6. Later types use only condition 8.
    /// </summary>
    private static int CalculateCategory14(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            else if (conditionIds[i] == 8) {
                // Condition 8 goes to stressPercent.
                stressPercent = 100.0 * conditions[i].Weight;
            }
            else if (conditionIds[i] == 6) {
                // Condition 6 goes to thirdStressPercent here, while category 20 maps condition 6
                // to stressPercent. The same id therefore lands in a different field depending on
                // category.
                thirdStressPercent = 100.0 * conditions[i].Weight;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 25) {
                category14Type = attributes[i].Level; 
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }
        // Each branch sets baseRate, stressFactor and temperatureFactor together. A type code not
        // listed leaves all three at 0, and the rate at 0.
        if (category14Type == 42) {
            if (standard == 2) {
                baseRate = 1.7000000476837158;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.6899999976158142;
            }
            else {
                baseRate = 4.0;
            }
            // Both stresses use curve 5 (slope 0.024) around 50 percent. For example, 70 and 30
            // percent give exp(0.48) * exp(-0.48) = 1, because the two deviations cancel.
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            // Curve 4 is the 0.22 entry of the energy table, and most types in this category use
            // it.
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 43) {
            if (standard == 2) {
                baseRate = 4.9000000953674316;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 1.7699999809265137;
            }
            else {
                baseRate = 6.0;
            }
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 44) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.6999998092651367;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 45) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 1.7000000476837158;
            }
            else {
                baseRate = 4.0;
            }
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 46) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 4.9000000953674316;
            }
            else {
                baseRate = 6.0;
            }
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 47) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.6999998092651367;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 48) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 31.0;
            }
            else {
                baseRate = 60.0;
            }
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 49) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 46.0;
            }
            else {
                baseRate = 90.0;
            }
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 50) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 77.0;
            }
            else {
                baseRate = 150.0;
            }
            stressFactor = StressFactor(5, stressPercent) * StressFactor(5, thirdStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 51) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 10.0;
            }
            else {
                baseRate = 20.0;
            }
            // From type 51 on, the stress factor depends on condition 8 alone, with the same curve
            // 5 slope.
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 52) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 15.0;
            }
            else {
                baseRate = 30.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 53) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 28.0;
            }
            else {
                baseRate = 55.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 54) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 11.0;
            }
            else {
                baseRate = 40.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 55) {
            // Type 55 gives standard 2 its own rate, separate from standards 3 and 4.
            if (standard == 2) {
                baseRate = 4.699999809265137;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 3.4400000572204590;
            }
            else {
                baseRate = 20.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 56) {
            // For type 56 the rate under other standards (170) is far above the one for standards
            // 2 to 4 (about 9.3).
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 9.3000001907348633;
            }
            else {
                baseRate = 170.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 57) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 51.0;
            }
            else {
                baseRate = 100.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 58) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 360.0;
            }
            else {
                baseRate = 700.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 3222) {
            baseRate = 2.02;
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category14Type == 59) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 93.0;
            }
            else {
                baseRate = 180.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category14Type == 60) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 570.0;
            }
            else {
                baseRate = 1100.0;
            }
            // Types 60 and 61 switch to temperature curve 7 (0.4) instead of curve 4.
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category14Type == 61) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 1100.0;
            }
            else {
                baseRate = 2200.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category14Type == 2262) {
            baseRate = 3.2;
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category14Type == 3223) {
            baseRate = 3.68;
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }

        // Quality is computed once after the branch chain because it does not depend on the type.
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 51 under standard 3 gives baseRate 10. With BaseRate 1, quantity 1, 40
        // degrees (factor 1), quality code 6 (factor 1) and condition 8 Weight 0.7 (70 percent,
        // curve 5, exp(0.48) about 1.62), the rate is about 16.2.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 20. Type codes from attribute 31 select the base rate and both curves. Stress comes
    /// from condition 6, and type 116 also looks at the variant from attribute 14.
    /// </summary>
    private static int CalculateCategory20(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0,
            temperatureFactor = 0.0,
            qualityFactor = 0.0,
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            else if (conditionIds[i] == 6) {
                // Here condition 6, not 8, supplies stressPercent; a condition 8 entry in the
                // input does not reach this category's stress factor.
                stressPercent = 100.0 * conditions[i].Weight;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 31) {
                category20Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // A type outside the listed codes leaves baseRate, stressFactor and temperatureFactor at
        // 0, so the rate is 0.
        if (category20Type == 110) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(10, stressPercent);
            temperatureFactor = TemperatureFactor(2, temperature, ref activationEnergy);
        }
        else if (category20Type == 111) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.75999999046325684;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(10, stressPercent);
            temperatureFactor = TemperatureFactor(2, temperature, ref activationEnergy);
        }
        else if (category20Type == 112) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.46000000834465027;
            }
            else {
                baseRate = 1.0;
            }
            stressFactor = StressFactor(10, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category20Type == 113) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.43999999761581421;
            }
            else {
                baseRate = 1.0;
            }
            // Types 113 and 114 use curve 7 for both stress (slope 0.035) and temperature (0.4).
            stressFactor = StressFactor(7, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 114) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.55000001192092896;
            }
            else {
                baseRate = 1.0;
            }
            stressFactor = StressFactor(7, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 115) {
            if (standard == 2) {
                baseRate = 0.20000000298023224;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.10000000149011612;
            }
            else {
                baseRate = 1.0;
            }
            // Type 115 pairs stress curve 8 with the flattest temperature curve, 1 (0.05).
            stressFactor = StressFactor(8, stressPercent);
            temperatureFactor = TemperatureFactor(1, temperature, ref activationEnergy);
        }
        else if (category20Type == 116) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.94999998807907104;
            }
            else {
                baseRate = 1.0;
            }
            // Variants 9 and 10 replace the base rate chosen just above, so that first assignment
            // holds only for other variants. variant is a shared field, so an absent attribute 14
            // reuses an earlier call's value.
            if (variant == 9 || variant == 10) {
                if (standard == 2) {
                    baseRate = 2.5999999046325684;
                }
                else if (standard == 3 || standard == 4) {
                    baseRate = 0.18999999761581421;
                }
                else {
                    baseRate = 5.0;
                }
            }
            // Only standard 0 gives type 116 stress curve 7; every other standard value uses curve
            // 10.
            if (standard == 0) {
                stressFactor = StressFactor(7, stressPercent);
            }
            else {
                stressFactor = StressFactor(10, stressPercent);
            }
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category20Type == 117) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 3.5999999046325684;
            }
            else {
                baseRate = 7.0;
            }
            stressFactor = StressFactor(7, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category20Type == 118) {
            // Types 118 to 120 use one base rate for all standards.
            baseRate = 15.0;
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 119) {
            baseRate = 25.0;
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 120) {
            baseRate = 40.0;
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 121) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 21.0;
            }
            else {
                baseRate = 40.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 122) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 39.0;
            }
            else {
                baseRate = 75.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 123) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 54.0;
            }
            else {
                baseRate = 105.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 124) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 8.0;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(8, stressPercent);
            temperatureFactor = TemperatureFactor(5, temperature, ref activationEnergy);
        }
        else if (category20Type == 125) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 4.0;
            }
            else {
                baseRate = 8.0;
            }
            stressFactor = StressFactor(10, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category20Type == 126) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 1.5;
            }
            else {
                baseRate = 3.0;
            }
            stressFactor = StressFactor(8, stressPercent);
            temperatureFactor = TemperatureFactor(5, temperature, ref activationEnergy);
        }
        else if (category20Type == 127) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 13.0;
            }
            else {
                baseRate = 25.0;
            }
            stressFactor = StressFactor(9, stressPercent);
            temperatureFactor = TemperatureFactor(2, temperature, ref activationEnergy);
        }
        else if (category20Type == 1684) {
            // Types 1684, 1686 and 1687 use one rate for all standards.
            baseRate = 0.73000001907348633;
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 1685) {
            // Type 1685 differs only under standard 4 (1.5); every other standard gives 14.
            if (standard == 4) {
                baseRate = 1.5;
            }
            else {
                baseRate = 14.0;
            }
            stressFactor = StressFactor(5, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 1686) {
            baseRate = 1.0;
            stressFactor = StressFactor(7, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category20Type == 1687) {
            baseRate = 0.40999999642372131;
            stressFactor = StressFactor(7, stressPercent);
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 112 under standard 1 gives baseRate 1. With condition 6 Weight 0.5 the
        // stress factor is exactly 1, and at 40 degrees the temperature factor is 1. The rate is
        // then BaseRate * quantity * quality factor.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 27 is a pure table lookup on the type from attribute 44. The standard, the
    /// temperature and the stress play no part, and both of those factors are fixed at 1.
    /// </summary>
    private static int CalculateCategory27(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        // Only quantity is read from the conditions. The shared temperature field is neither read
        // nor changed by this category.
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 44) {
                category27Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // Codes 190 to 210; 193, 195 and 209 share 71000. A code outside that range leaves
        // baseRate at 0.
        if (category27Type == 190) {
            baseRate = 5900.0;
        }
        else if (category27Type == 191) {
            baseRate = 81000.0;
        }
        else if (category27Type == 192) {
            baseRate = 141000.0;
        }
        else if (category27Type == 193) {
            baseRate = 71000.0;
        }
        else if (category27Type == 194) {
            baseRate = 55000.0;
        }
        else if (category27Type == 195) {
            baseRate = 71000.0;
        }
        else if (category27Type == 196) {
            baseRate = 107000.0;
        }
        else if (category27Type == 197) {
            baseRate = 24000.0;
        }
        else if (category27Type == 198) {
            baseRate = 14000.0;
        }
        else if (category27Type == 199) {
            baseRate = 23000.0;
        }
        else if (category27Type == 200) {
            baseRate = 42000.0;
        }
        else if (category27Type == 201) {
            baseRate = 10000.0;
        }
        else if (category27Type == 202) {
            baseRate = 450000.0;
        }
        else if (category27Type == 203) {
            baseRate = 158000.0;
        }
        else if (category27Type == 204) {
            baseRate = 45000.0;
        }
        else if (category27Type == 205) {
            baseRate = 5800.0;
        }
        else if (category27Type == 206) {
            baseRate = 354000.0;
        }
        else if (category27Type == 207) {
            baseRate = 30000.0;
        }
        else if (category27Type == 208) {
            baseRate = 170000.0;
        }
        else if (category27Type == 209) {
            baseRate = 71000.0;
        }
        else if (category27Type == 210) {
            baseRate = 316000.0;
        }
        stressFactor = 1.0;
        // TemperatureFactor is not called, so activationEnergy keeps the 0 set by CalculateByCode.
        temperatureFactor = 1.0;
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 190, quality code 5 (factor 3), quantity 2 and BaseRate 1 give 5900 * 2 *
        // 3 = 35400.
        failureRate = BaseRate * quantity * baseRate*temperatureFactor*qualityFactor*stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 5. The base rate grows with the complexity from attribute 13, by a formula picked
    /// by the technology code from attribute 12 and by the standard. Stress is fixed at 1.
    /// </summary>
    private static int CalculateCategory5(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0, 
            logComplexity = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 12) {
                technology = attributes[i].Level;
            }
            else if (attributeIds[i] == 13) {
                complexity = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // Taken once, before the branches, and used only by the exponential forms. complexity is
        // an int field, so this is the log of a whole number, and complexity 1 gives 0.
        logComplexity = Math.Log(complexity);
        // Technology 2 example: complexity 1000 under standard 3 gives ln 1000 about 6.908, and
        // exp(-0.0445 * 6.908 + 0.0268 * 6.908 squared) is about exp(0.971), about 2.64. Under a
        // standard other than 2, 3 or 4 it gives 7.45 * 1100^0.221, about 35.0.
        if (technology == 2) {
            if (standard == 2) {
                baseRate = Math.Exp(1.62 - 0.0345*logComplexity + 0.0268*logComplexity*logComplexity);
            }
            else if (standard == 3 || standard == 4) {
                baseRate = Math.Exp(-0.0445*logComplexity + 0.0268*logComplexity*logComplexity);
            }
            else {
                baseRate = 7.4499998092651367 * Math.Pow(complexity + 100, 0.221);
            }
            // Technology 2 uses temperature curve 6 (0.35); technologies 3 and 4 use curve 8
            // (0.45).
            temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
        }
        else if (technology == 3) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 4.4000000953674316 * Math.Pow(complexity + 100, 0.243);
            }
            else {
                baseRate = 8.5600004196167 * Math.Pow(complexity + 100, 0.243);
            }
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (technology == 4) {
            // Standard 0 has its own power-law coefficient for technology 4, while standards 2, 3
            // and 4 switch to the log-quadratic form.
            if (standard == 0) {
                baseRate = 8.960000038146973 * Math.Pow(complexity + 100, 0.105);
            }
            else if (standard == 2) {
                baseRate = Math.Exp(1.25 + 0.0549*logComplexity + 0.00227*logComplexity*logComplexity);
            }
            else if (standard == 3 || standard == 4) {
                baseRate = Math.Exp(0.55 + 0.0549*logComplexity + 0.00227*logComplexity*logComplexity);
            }
            else {
                baseRate = 5.96999979019165 * Math.Pow(complexity + 100, 0.105);
            }
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        // A technology code other than 2, 3 or 4 leaves both baseRate and temperatureFactor at 0.
        // The rate is then 0 and activationEnergy stays 0.
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: technology 2, complexity 1000, standard 3 (about 2.64), 40 degrees, quality
        // code 5 (3), quantity 2 and BaseRate 1 give about 15.9.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 7 is like category 5 but with its own coefficients. For technology 4 under
    /// standards 2 to 4, the log term comes from attribute 758 instead of the complexity.
    /// CollectApplicableIndices follows this same choice for category 7.
    /// </summary>
    private static int CalculateCategory7(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0, 
            logComplexity = 0.0;
        // Unlike the other inputs this is a local. It starts at 0 on every call and never carries
        // over from an earlier one.
        int alternateComplexity = 0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 12) {
                technology = attributes[i].Level;
            }
            else if (attributeIds[i] == 13) {
                complexity = attributes[i].Level;
            }
            else if (attributeIds[i] == 758) {
                alternateComplexity = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        if (technology == 2) {
            if (standard == 2 || standard == 3 || standard == 4) {
                // Power law on complexity + 100: complexity 0 still gives 1.71 * 100^0.235, about
                // 5.05, under standards 2 to 4.
                baseRate = 1.7100000381469727 * Math.Pow(complexity + 100, 0.235);
            }
            else {
                baseRate = 3.3299999237060547 * Math.Pow(complexity + 100, 0.235);
            }
            temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
        }
        else if (technology == 3) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 3.25 * Math.Pow(complexity + 100, 0.332);
            }
            else {
                baseRate = 6.3200001716613770 * Math.Pow(complexity + 100, 0.332);
            }
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (technology == 4) {
            // A missing or non-positive attribute 758 gives a log term of 0. The standard 2 rate
            // then comes out exp(1.79), about 5.99, and no log of 0 or of a negative number is
            // taken.
            if (alternateComplexity > 0) {
                logComplexity = Math.Log(alternateComplexity);
            }
            else {
                logComplexity = 0.0;
            }
            // Standard 0 and standards outside 2 to 4 use the complexity power law and do not read
            // the alternate value.
            if (standard == 0) {
                baseRate = 8.960000038146973 * Math.Pow(complexity + 100, 0.105);
            }
            else if (standard == 2) {
                baseRate = Math.Exp(1.79 + 0.0442*logComplexity + 0.154*logComplexity*logComplexity);
            }
            else if (standard == 3 || standard == 4) {
                baseRate = Math.Exp(1.2 + 0.0442*logComplexity + 0.154*logComplexity*logComplexity);
            }
            else {
                baseRate = 5.9699997901916504 * Math.Pow(complexity + 100, 0.105);
            }
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        // A technology outside 2 to 4 leaves baseRate and temperatureFactor at 0, giving a zero
        // rate.
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: technology 3, complexity 0, standard 1 gives 6.32 * 100^0.332, about 29.2. At
        // 40 degrees and quality code 6 that is the rate per unit of BaseRate and quantity.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 15. Type codes from attribute 26 set the base rate, the temperature curve and how
    /// stress is formed. Conditions 7 and 6 feed the two stress inputs, and condition 8 is not
    /// read.
    /// </summary>
    private static int CalculateCategory15(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            else if (conditionIds[i] == 7) {
                // Condition 7 is scaled by 100 into secondStressPercent, and condition 6 into
                // thirdStressPercent on the next branch.
                secondStressPercent = 100.0 * conditions[i].Weight;
            }
            else if (conditionIds[i] == 6) {
                thirdStressPercent = 100.0 * conditions[i].Weight;
            }
            i++;
        }

        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 26) {
                category15Type = attributes[i].Level; 
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }
        if (category15Type == 62) {
            if (standard == 2) {
                baseRate = 1.7000000476837158;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.33000001311302185;
            }
            else {
                baseRate = 3.0;
            }
            // Combines curve 6 (slope 0.029) on the second stress with curve 11 (slope 0.006) on
            // the third. For example, 80 and 50 percent give exp(0.87) * 1, about 2.39.
            stressFactor = (StressFactor(6, secondStressPercent) * StressFactor(11, thirdStressPercent));
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category15Type == 63) {
            if (standard == 2) {
                baseRate = 1.7000000476837158;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.33000001311302185;
            }
            else {
                baseRate = 6.0;
            }
            stressFactor = (StressFactor(6, secondStressPercent)*StressFactor(11, thirdStressPercent));
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category15Type == 64) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 4.5999999046325684;
            }
            else {
                baseRate = 9.0;
            }
            stressFactor = (StressFactor(6, secondStressPercent)*StressFactor(11, thirdStressPercent));
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category15Type == 65) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 51.0;
            }
            else {
                baseRate = 100.0;
            }
            // Types 65 and 66 use only the second stress, with temperature curve 3.
            stressFactor = StressFactor(6, secondStressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category15Type == 66) {
            if (standard == 2) {
                baseRate = 5.2999997138977051;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 1.4199999570846558;
            }
            else {
                baseRate = 150.0;
            }
            stressFactor = StressFactor(6, secondStressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category15Type == 67) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 6.1999998092651367;
            }
            else {
                baseRate = 12.0;
            }
            stressFactor = (StressFactor(6, secondStressPercent)*StressFactor(11, thirdStressPercent));
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (category15Type == 68) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 15.0;
            }
            else {
                baseRate = 30.0;
            }
            stressFactor = (StressFactor(6, secondStressPercent)*StressFactor(11, thirdStressPercent));
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (category15Type == 69) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 62.0;
            }
            else {
                baseRate = 120.0;
            }
            stressFactor = (StressFactor(6, secondStressPercent)*StressFactor(11, thirdStressPercent));
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (category15Type == 70) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 140.0;
            }
            else {
                baseRate = 270.0;
            }
            stressFactor = StressFactor(6, secondStressPercent);
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (category15Type == 71) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 260.0;
            }
            else {
                baseRate = 500.0;
            }
            stressFactor = StressFactor(6, secondStressPercent);
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (category15Type == 72) {
            if (standard == 2) {
                baseRate = 3.4000000953674316;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.89999997615814209;
            }
            else {
                baseRate = 3.0;
            }
            // Types 72 to 74 switch to stress curve 5 and keep temperature curve 3.
            stressFactor = StressFactor(5, secondStressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category15Type == 73)
        {
            if (standard == 2) {
                baseRate = 3.4000000953674316;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.89999997615814209;
            }
            else {
                baseRate = 6.0;
            }
            stressFactor = StressFactor(5, secondStressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category15Type == 74) {
            // Types 74 to 76 give a higher rate under standards 2 to 4 than under other standards;
            // for type 76 it is 72 against 25.
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 9.3000001907348633;
            }
            else {
                baseRate = 9.0;
            }
            stressFactor = StressFactor(5, secondStressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category15Type == 75) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 13.0;
            }
            else {
                baseRate = 12.0;
            }
            stressFactor = StressFactor(6, secondStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category15Type == 76) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 72.0;
            }
            else {
                baseRate = 25.0;
            }
            stressFactor = StressFactor(6, secondStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category15Type == 3219) {
            // Type 3219 has one rate, 2.55, for every standard.
            baseRate = 2.55;
            stressFactor = StressFactor(6, secondStressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category15Type == 77) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 13.0;
            }
            else {
                baseRate = 20.0;
            }
            // Type 77 uses stress curve 8, while types 78 and 79 use curve 3; all three use
            // temperature curve 3.
            stressFactor = StressFactor(8, secondStressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category15Type == 78)
        {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.8000001907348633;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(3, secondStressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category15Type == 79) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(3, secondStressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        // An unmatched type keeps all three factor locals at 0, so the quality factor computed
        // here cannot make the rate nonzero.
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount)
        {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate*baseRate;
            }
            i++;
        }
        // Example: type 65 under standard 1 gives 100. With condition 7 Weight 0.5 (factor 1), 40
        // degrees, quality code 7 under standard 1 (0.9), BaseRate 1 and quantity 1, the rate is
        // 90.
        failureRate = BaseRate*quantity*baseRate*temperatureFactor*qualityFactor*stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 10. The base rate is a function of the rated value from attribute 21, with a
    /// log-quadratic form under standards 2 to 4 and a power law otherwise. The rated value also
    /// picks the temperature curve.
    /// </summary>
    private static int CalculateCategory10(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level; 
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 42) {
                category10Type = attributes[i].Level; 
            }
            else if (attributeIds[i] == 21) {
                // The rated value is read as a double from Weight, unlike the integer codes read
                // from Level.
                ratedValue = attributes[i].Weight; 
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }

        // The 0.001 scale means a rated value of 1000 gives a log term of 0, and so baseRate
        // exp(1.56), about 4.76, under standard 3.
        double logValue = Math.Log(0.001 * ratedValue);
        // Example: ratedValue 64 under standard 3 gives ln(0.064), about -2.749, and exp(1.56 -
        // 0.415 + 0.0217), about 3.21.
        if (standard == 2) {
            baseRate = Math.Exp(2.17 + 0.151*logValue + 0.00287*logValue*logValue);
        }
        else if (standard == 3 || standard == 4) {
            baseRate = Math.Exp(1.56 + 0.151*logValue + 0.00287*logValue*logValue);
        }
        else {
            baseRate = 14.789999961853027 * Math.Pow(ratedValue + 0.25, 0.111);
        }

        // Threshold between temperature curves: other standards switch at 37.11 exclusive, and
        // standards 2 to 4 at 38 inclusive. Values on the low side use curve 9 (0.56) and larger
        // values curve 8 (0.45). So a rated value of exactly 38 takes curve 9 under standard 3 but
        // curve 8 under standard 1.
        if ((standard != 2 && standard != 3 && standard != 4 && ratedValue < 37.11000061035156)
            || ((standard == 2 || standard == 3 || standard == 4) && ratedValue <= 38.0)) {
            temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
        }
        else {
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        // Stress is fixed at 1 for every type and rated value in this category.
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: ratedValue 64 under standard 3 gives about 3.21 and curve 8. At 40 degrees with
        // quality code 6, BaseRate 1 and quantity 1, the rate is about 3.21.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 21 is a table of base rates keyed by the type from attribute 32 and by the
    /// standard. Temperature curve 3 applies to all types, and stress is fixed at 1.
    /// </summary>
    private static int CalculateCategory21(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level; 
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 32) {
                category21Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }
        if (category21Type == 128) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 3.0;
            }
            else {
                baseRate = 4.0;
            }
        }
        else if (category21Type == 129) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 9.8000001907348633;
            }
            else {
                baseRate = 19.0;
            }
        }
        else if (category21Type == 130) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 2.0999999046325684;
            }
            else {
                baseRate = 7.0;
            }
        }
        else if (category21Type == 131) {
            // Type 131 gives standard 4 its own rate (5), separate from standards 2 and 3 (11).
            if (standard == 2 || standard == 3) {
                baseRate = 11.0;
            }
            else if (standard == 4) {
                baseRate = 5.0;
            }
            else {
                baseRate = 19.0;
            }
        }
        else if (category21Type == 132) {
            if (standard == 2) {
                baseRate = 13.0;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 4.5999999046325684;
            }
            else {
                baseRate = 30.0;
            }
        }
        else if (category21Type == 133) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.89999997615814209;
            }
            else {
                baseRate = 7.0;
            }
        }
        else if (category21Type == 134) {
            if (standard == 2) {
                baseRate = 2.2999999523162842;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.23999999463558197;
            }
            else {
                baseRate = 19.0;
            }
        }
        else if (category21Type == 135) {
            if (standard == 2) {
                baseRate = 0.99000000953674316;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.10999999940395355;
            }
            else {
                baseRate = 0.5;
            }
        }
        else if (category21Type == 136) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 1.7000000476837158;
            }
            else {
                baseRate = 1.0;
            }
        }
        else if (category21Type == 2255) {
            // Types 2255 and 2256 have the same rate, 0.1, for every standard.
            baseRate = 0.1;
        }
        else if (category21Type == 2256)
        {
            baseRate = 0.1;
        }
        stressFactor = 1.0;
        // Curve 3 (0.15) is shallow: 80 degrees gives exp(0.15 * 0.000362 / 8.62e-5), about 1.88.
        temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] ==  3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 128 under standard 2 gives 3. At 80 degrees (about 1.88), with quality
        // code 6, BaseRate 1 and quantity 2, the rate is about 11.3.
        failureRate = BaseRate*quantity*baseRate*temperatureFactor*qualityFactor*stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 8. The base rate grows with the pin count from attribute 20 raised to the power
    /// 0.44, with a coefficient picked by the standard. Temperature curve 9 applies whatever
    /// technology is read, and stress is 1.
    /// </summary>
    private static int CalculateCategory8(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0,
            temperatureFactor = 0.0,
            qualityFactor = 0.0,
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level; 
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 12) {
                technology = attributes[i].Level; 
            }
            else if (attributeIds[i] == 20) {
                pinCount = attributes[i].Level; 
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }
        // Example: 64 pins under standard 3 give 0.33 * 64^0.44, about 0.33 * 6.23, about 2.06. A
        // pin count of 0 gives a base rate of 0.
        if (standard == 2) {
            baseRate = 2.5899999141693115 * Math.Pow(pinCount, 0.44);
        }
        else if (standard == 3 || standard == 4) {
            baseRate = 0.33000001311302185 * Math.Pow(pinCount, 0.44);
        }
        else {
            baseRate = 5.03000020980835 * Math.Pow(pinCount, 0.44);
        }
        // Curve 9 (0.56) is used whatever the technology code. The technology field is still
        // written by the scan above and stays there for later calls.
        temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: 64 pins under standard 1 give 5.03 * 6.23, about 31.4. At 40 degrees with
        // quality code 6, BaseRate 1 and quantity 1, that is the rate.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 11. The rated value from attribute 21 sets the base rate, by a formula chosen by
    /// technology and standard. For technologies 3 and 4 the rated value also chooses between
    /// temperature curves 9 and 10.
    /// </summary>
    private static int CalculateCategory11(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0,
            temperatureFactor = 0.0,
            qualityFactor = 0.0,
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level; 
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 12) {
                technology = attributes[i].Level; 
            }
            else if (attributeIds[i] == 21) {
                ratedValue = attributes[i].Weight; 
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }

        if (technology == 2) {
            // Natural log of the rated value itself, without the 0.001 scale used in categories 9
            // and 10. A rated value of 1 gives log 0 and baseRate exp(1.04), about 2.83, under
            // standards 2 to 4.
            double logValue = Math.Log(ratedValue);
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = Math.Exp(1.04 + 0.754*logValue + 0.00288*logValue*logValue);
            }
            else {
                // Other standards use (ratedValue + 1)^0.804, so a rated value of 0 gives 4.16.
                baseRate = 4.1599998474121094 * Math.Pow(ratedValue + 1.0, 0.804);
            }
            temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
        }
        else if (technology == 3) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.8400001525878906 * 
                    Math.Pow(ratedValue + 0.25, 0.248);
            }
            else {
                baseRate = 11.350000381469727 *
                    Math.Pow(ratedValue + 0.25, 0.248);
            }
            // Same threshold rule as category 10, but here the larger values take curve 10 (0.7)
            // instead of curve 8.
            if ((standard != 2 && standard != 3 && standard != 4 && ratedValue < 37.11000061035156)
                || ((standard == 2 || standard == 3 || standard == 4) && ratedValue <= 38.0)) {
                temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
            }
            else {
                temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
            }
        }
        else if (technology == 4) {
            // Standard 0 has its own coefficient, 13.75; all four coefficients share the exponent
            // 0.237. Example: ratedValue 0 under standard 0 gives 13.75 * 0.25^0.237, about 9.90,
            // and curve 9.
            if (standard == 0) {
                baseRate = 13.75 *
                    Math.Pow(ratedValue + 0.25, 0.237);
            }
            else if (standard == 2) {
                baseRate = 5.3000001907348633 *
                    Math.Pow(ratedValue + 0.25, 0.237);
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 1.600000023841858 *
                    Math.Pow(ratedValue + 0.25, 0.237);
            }
            else {
                baseRate = 10.3100004196167 *
                    Math.Pow(ratedValue + 0.25, 0.237);
            }
            if ((standard != 2 && standard != 3 && standard != 4 && ratedValue < 37.11000061035156)
                || ((standard == 2 || standard == 3 || standard == 4) && ratedValue <= 38.0)) {
                temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
            }
            else {
                temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
            }
        }
        // A technology other than 2 to 4 leaves baseRate and temperatureFactor at 0.
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Technology 2 uses temperature curve 6 (0.35) whatever the rated value; only technologies
        // 3 and 4 depend on the threshold.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 26 has the largest table, keyed by the type from attribute 37; types 166 and 167
    /// multiply by the count from attribute 41. Temperature applies only under standards 3 and 4
    /// and only for some types. Otherwise it stays 1, as does stress.
    /// </summary>
    private static int CalculateCategory26(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level; 
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 37) {
                category26Type = attributes[i].Level; 
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 41) {
                category26Count = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // A type code with no match keeps baseRate at 0 and the rate at 0.
        if (category26Type == 158) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 26000.0;
            }
            else {
                baseRate = 50000.0;
            }
        }
        else if (category26Type == 159) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7700.0;
            }
            else {
                baseRate = 15000.0;
            }
        }
        else if (category26Type == 160) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 10000.0;
            }
            else {
                baseRate = 20000.0;
            }
        }
        else if (category26Type == 161) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 21000.0;
            }
            else {
                baseRate = 40000.0;
            }
        }
        else if (category26Type == 162) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 13.0;
            }
            else {
                baseRate = 25.0;
            }
        }
        else if (category26Type == 163) {
            if (standard == 2 || standard == 3) {
                baseRate = 3.2000000476837158;
            }
            else if (standard == 4) {
                baseRate = 3.1;
            }
            else {
                baseRate = 25.0;
            }
        }
        else if (category26Type == 164) {
            // Types 164 and 165 give each of standards 2, 3 and 4 its own value.
            if (standard == 2) {
                baseRate = 14.0;
            }
            else if (standard == 3) {
                baseRate = 3.14;
            }
            else if (standard == 4) {
                baseRate = 3.2;
            }
            else {
                baseRate = 60.0;
            }
        }
        else if (category26Type == 165) {
            if (standard == 2) {
                baseRate = 14.0;
            }
            else if (standard == 3) {
                baseRate = 4.09;
            }
            else if (standard == 4) {
                baseRate = 2.4;
            }
            else {
                baseRate = 60.0;
            }
        }
        else if (category26Type == 1725) {
            if (standard == 4) {
                baseRate = 202.0;
            }
            else {
                baseRate = 200.0;
            }
        }
        else if (category26Type == 166) {
            // Example: type 166 with category26Count 4 gives 50 * 4 = 200 under standards 2 to 4
            // and 170 * 4 = 680 otherwise, and a count of 0 gives 0. CollectApplicableIndices
            // leaves out the count index for exactly these two types.
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 50.0 * category26Count;
            }
            else {
                baseRate = 170.0 * category26Count;
            }
        }
        else if (category26Type == 167) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 870.0*category26Count;
            }
            else {
                baseRate = 1700.0*category26Count;
            }
        }
        else if (category26Type == 185) {
            // Types 185 and 168 single out standard 0 with a higher rate than any other standard.
            if (standard == 0) {
                baseRate = 5.0;
            }
            else if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.40000000596046448;
            }
            else {
                baseRate = 0.5;
            }
        }
        else if (category26Type == 168) {
            if (standard == 0) {
                baseRate = 10.0;
            }
            else if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.80000001192092896;
            }
            else {
                baseRate = 1.0;
            }
        }
        else if (category26Type == 3224) {
            baseRate = 0.48999999999999999;
        }
        else if (category26Type == 169) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 100.0;
            }
            else {
                baseRate = 200.0;
            }
        }
        else if (category26Type == 170) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 720.0;
            }
            else {
                baseRate = 1400.0;
            }
        }
        else if (category26Type == 171) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 2200.0;
            }
            else {
                baseRate = 4200.0;
            }
        }
        else if (category26Type == 172) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 2200.0;
            }
            else {
                baseRate = 4300.0;
            }
        }
        else if (category26Type == 173) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 150.0;
            }
            else {
                baseRate = 300.0;
            }
        }
        else if (category26Type == 174) {
            // Type 174 uses 1000 for every standard.
            baseRate = 1000.0;
        }
        else if (category26Type == 175) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.6999998092651367;
            }
            else {
                baseRate = 15.0;
            }
        }
        else if (category26Type == 176) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 3.7999999523162842;
            }
            else {
                baseRate = 10.0;
            }
        }
        else if (category26Type == 1692) {
            if (standard == 2) {
                baseRate = 5.0999999046325684;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 1.8099999427795410;
            }
            else {
                baseRate = 10.0;
            }
        }
        else if (category26Type == 177) {
            if (standard == 2) {
                baseRate = 3.7999999523162842;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 1.1100000143051147;
            }
            else {
                baseRate = 10.0;
            }
        }
        else if (category26Type == 1693) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684;
            }
            else {
                baseRate = 10.0;
            }
        }
        else if (category26Type == 1694) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684;
            }
            else {
                baseRate = 10.0;
            }
        }

        else if (category26Type == 178)
        {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 51.0;
            }
            else {
                baseRate = 100.0;
            }
        }
        else if (category26Type == 1695)
        {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 11.0;
            }
            else {
                baseRate = 100.0;
            }
        }
        else if (category26Type == 179) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 100.0;
            }
            else {
                baseRate = 200.0;
            }
        }
        else if (category26Type == 180) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 51.0;
            }
            else {
                baseRate = 100.0;
            }
        }
        else if (category26Type == 181) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 4.9000000953674316;
            }
            else {
                baseRate = 500.0;
            }
        }
        else if (category26Type == 182) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 37.0;
            }
            else {
                baseRate = 100.0;
            }
        }
        else if (category26Type == 183) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 51.0;
            }
            else {
                baseRate = 100.0;
            }
        }
        else if (category26Type == 184) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 25.0;
            }
            else {
                baseRate = 150.0;
            }
        }
        else if (category26Type == 1688) {
            // Type 1688 separates only standards 3 and 4; standard 2 gets the same 3.0 as the
            // other standards.
            if (standard == 3 || standard == 4) {
                baseRate = 0.47999999999999998;
            }
            else {
                baseRate = 3.0;
            }
        }
        else if (category26Type == 1689) {
            if (standard == 4) {
                baseRate = 4.3799999999999999;
            }
            else {
                baseRate = 25.0;
            }
        }
        else if (category26Type == 2257) {
            baseRate = 1.76;
        }
        else if (category26Type == 1690) {
            if (standard == 3 || standard == 4) {
                baseRate = 0.59999999999999998;
            }
            else {
                baseRate = 3.0;
            }
        }
        else if (category26Type == 1691) {
            if (standard == 3) {
                baseRate = 4.7199999999999998;
            }
            else if (standard == 4) {
                baseRate = 7.5999999999999996;
            }
            else {
                baseRate = 10.0;
            }
        }
        else if (category26Type == 1726) {
            // Types 1726 to 1731 and 3225 to 3230 use fixed rates for every standard.
            baseRate = 10.0;
        }
        else if (category26Type == 1727) {
            baseRate = 40.0;
        }
        else if (category26Type == 1728) {
            baseRate = 60.0;
        }
        else if (category26Type == 1729) {
            baseRate = 100.0;
        }
        else if (category26Type == 1730) {
            baseRate = 210.0;
        }
        else if (category26Type == 1731) {
            baseRate = 6.4000000953674316;
        }
        else if (category26Type == 3225) {
            baseRate = 210.0;
        }
        else if (category26Type == 3226) {
            baseRate = 30.0;
        }
        else if (category26Type == 3227) {
            baseRate = 50.0;
        }
        else if (category26Type == 3228) {
            baseRate = 125.0;
        }
        else if (category26Type == 3229) {
            baseRate = 200.0;
        }
        else if (category26Type == 3230) {
            baseRate = 350.0;
        }

        // Both factors default to 1, so a type without a temperature rule contributes only its
        // table rate. In that case activationEnergy keeps the 0 set by CalculateByCode.
        stressFactor = 1.0;
        temperatureFactor = 1.0;
        // Only standards 3 and 4 apply a temperature factor here, and only to the listed types.
        // Types 163, 1726 to 1731 and 3225 to 3230 use curve 7 (0.4); types 164, 165 and 1691 use
        // curve 9 (0.56).
        if (standard == 3 || standard == 4) {
            if (category26Type == 163) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 164) {
                temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
            }
            else if (category26Type == 165) {
                temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
            }
            else if (category26Type == 1691) {
                temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
            }
            else if (category26Type == 1726) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 1727) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 1728) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 1729) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 1730) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 1731) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 3225) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 3226) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 3227) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 3228) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 3229) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else if (category26Type == 3230) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
        }
        if (standard == 4 && category26Type == 1691) {
            temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
        }
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 163 under standard 4 gives 3.1 and curve 7. At 40 degrees (factor 1) with
        // quality code 187 (6), BaseRate 1 and quantity 1, the rate is 18.6.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 13. The base rate comes from a grade (attribute 38) and, for grades 1 to 3, from a
    /// type (attribute 24). The standard is not consulted anywhere, and temperature always uses
    /// curve 10.
    /// </summary>
    private static int CalculateCategory13(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level; 
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 24) {
                category13Type = attributes[i].Level; 
            }
            else if (attributeIds[i] == 38) {
                category13Grade = attributes[i].Level; 
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }

        // Grades 1 to 3 give 20, 30 and 40 for type 40, 30, 40 and 50 for type 41, and 0 for any
        // other type. Grades 4 to 10 ignore the type. Grade 0 or a grade above 10 gives 0.
        if (category13Grade == 1) {
            if (category13Type == 40) {
                baseRate = 20.0;
            }
            else if (category13Type == 41) {
                baseRate = 30.0;
            }
        }
        else if (category13Grade == 2) {
            if (category13Type == 40) {
                baseRate = 30.0;
            }
            else if (category13Type == 41) {
                baseRate = 40.0;
            }
        }
        else if (category13Grade == 3) {
            if (category13Type == 40) {
                baseRate = 40.0;
            }
            else if (category13Type == 41) {
                baseRate = 50.0;
            }
        }
        else if (category13Grade == 4) {
            baseRate = 45.0;
        }
        else if (category13Grade == 5) {
            baseRate = 50.0;
        }
        else if (category13Grade == 6) {
            baseRate = 50.0;
        }
        else if (category13Grade == 7) {
            baseRate = 55.0;
        }
        else if (category13Grade == 8) {
            baseRate = 60.0;
        }
        else if (category13Grade == 9) {
            baseRate = 65.0;
        }
        else if (category13Grade == 10) {
            baseRate = 70.0;
        }

        // Curve 10 (0.7) is the steepest: 80 degrees gives exp(0.7 * 0.000362 / 8.62e-5), about
        // 18.9.
        temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: grade 2, type 41 gives 40. At 40 degrees with quality code 5 (3), BaseRate 1
        // and quantity 1, the rate is 120.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 12. Type codes from attribute 23 set the base rate and the temperature curve. For
    /// types 24 to 28, condition 11 selects between two rates, and for types 24 to 30 a quality
    /// code of 7 is treated as 6.
    /// </summary>
    private static int CalculateCategory12(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            else if (conditionIds[i] == 11) {
                // Condition 11 is read as a Level code, not a Weight. The value 11 selects the
                // first rate in types 24 to 28, and any other value the second.
                category12Condition = conditions[i].Level;
            }
            i++;
        }

        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 23) {
                category12Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level; 
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level; 
            }
            i++;
        }
        // Curves by type: 24 uses 7, 25 uses 8, 26 uses 10, 27, 28 and 30 use 5, 29 and 31 to 39
        // use 10, and the codes from 1696 on use 7. Type 24 under standard 0 is 4500 whether or
        // not condition 11 holds.
        if (category12Type == 24) {
            if (category12Condition == 11) {
                if (standard == 0) {
                    baseRate = 4500.0;
                }
                else if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 180.0;
                }
                else {
                    baseRate = 1000.0;
                }
            }
            else {
                if (standard == 0) {
                    baseRate = 4500.0;
                }
                else if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 270.0;
                }
                else {
                    baseRate = 1500.0;
                }
            }
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 25) {
            if (category12Condition == 11) {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 58.0;
                }
                else {
                    baseRate = 240.0;
                }
            }
            else {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 270.0;
                }
                else {
                    baseRate = 1100.0;
                }
            }
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (category12Type == 26) {
            if (category12Condition == 11) {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 330.0;
                }
                else {
                    baseRate = 500.0;
                }
            }
            else {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 920.0;
                }
                else {
                    baseRate = 1400.0;
                }
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 27) {
            if (category12Condition == 11) {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 93.0;
                }
                else {
                    baseRate = 180.0;
                }
            }
            else if (standard == 0) {
                baseRate = 1100.0;
            }
            else {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 370.0;
                }
                else {
                    baseRate = 725.0;
                }
            }
            temperatureFactor = TemperatureFactor(5, temperature, ref activationEnergy);
        }
        else if (category12Type == 28) {
            if (category12Condition == 11) {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 290.0;
                }
                else {
                    baseRate = 550.0;
                }
            }
            else {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 790.0;
                }
                else {
                    baseRate = 1500.0;
                }
            }
            temperatureFactor = TemperatureFactor(5, temperature, ref activationEnergy);
        }
        else if (category12Type == 29) {
            if (standard == 0) {
                baseRate = 300.0;
            }
            else {
                if (standard == 2 || standard == 3 || standard == 4) {
                    baseRate = 21.0;
                }
                else {
                    baseRate = 110.0;
                }
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 30)
        {
            if (standard == 0) {
                baseRate = 4500.0;
            }
            else {
                baseRate = 1500.0;
            }
            temperatureFactor = TemperatureFactor(5, temperature, ref activationEnergy);
        }
        else if (category12Type == 31) {
            if (standard == 2) {
                baseRate = 0.88999998569488525;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.25;
            }
            else {
                baseRate = 3.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 32) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 31.0;
            }
            else {
                baseRate = 60.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 33) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.6999998092651367;
            }
            else {
                baseRate = 15.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 34) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684;
            }
            else {
                baseRate = 10.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 35) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 2.1000000238418579;
            }
            else {
                baseRate = 15.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 36) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 10.0;
            }
            else {
                baseRate = 20.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 37) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 10.0;
            }
            else {
                baseRate = 20.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 38) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 3.7000000476837158;
            }
            else {
                baseRate = 30.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 39) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 21.0;
            }
            else {
                baseRate = 40.0;
            }
            temperatureFactor = TemperatureFactor(10, temperature, ref activationEnergy);
        }
        else if (category12Type == 1696) {
            // Types from 1696 on use fixed rates, except 1705 and 2258, which give standard 4 its
            // own rate, and they all use temperature curve 7.
            baseRate = 100.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1697) {
            baseRate = 110.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1698) {
            baseRate = 300.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1699) {
            baseRate = 150.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1700) {
            baseRate = 500.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1701) {
            baseRate = 900.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1702) {
            baseRate = 1000.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1703) {
            baseRate = 150.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1704) {
            baseRate = 200.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1705) {
            // Type 1705 gives 50 only under standard 4 and 210 under every other standard.
            if (standard == 4) {
                baseRate = 50.0;
            }
            else {
                baseRate = 210.0;
            }
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 2258) {
            if (standard == 4) {
                baseRate = 100.0;
            }
            else {
                baseRate = 500.0;
            }
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 3220) {
            baseRate = 250.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 3221) {
            baseRate = 500.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1706) {
            baseRate = 170.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1707) {
            baseRate = 200.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1708) {
            baseRate = 500.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1709) {
            baseRate = 630.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1710) {
            baseRate = 470.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1711) {
            baseRate = 100.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1712) {
            baseRate = 100.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1713) {
            baseRate = 200.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1714) {
            baseRate = 300.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1715) {
            baseRate = 500.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1716) {
            baseRate = 1000.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1717) {
            baseRate = 20.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1718) {
            baseRate = 50.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1719) {
            baseRate = 100.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1720) {
            baseRate = 50.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1721) {
            baseRate = 100.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1722) {
            baseRate = 200.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1723) {
            baseRate = 20.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        else if (category12Type == 1724) {
            baseRate = 200.0;
            temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
        }
        // Remaps quality 7 to 6 for these types, so their quality factor is 1 instead of 0.8 or
        // 0.9. The assignment changes the shared qualityLevel field, so a later call of any
        // category without attribute 22 sees 6.
        if (category12Type == 24 || category12Type == 25 || category12Type == 26 || category12Type == 27 || category12Type == 28 || category12Type == 29 || category12Type == 30) {
            if (qualityLevel == 7) {
                qualityLevel = 6;
            }
        }
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 1700 with quality code 7 under standard 3 gives 500 * 0.8 = 400 at 40
        // degrees, BaseRate 1 and quantity 1. Type 24 with the same quality code gets factor 1
        // because of the remap.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 6 combines the category 5 complexity formulas with a pin-count term. The two base
    /// rates are added before the other factors multiply.
    /// </summary>
    private static int CalculateCategory6(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0, 
            logComplexity = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 12) {
                technology = attributes[i].Level;
            }
            else if (attributeIds[i] == 13) {
                complexity = attributes[i].Level;
            }
            else if (attributeIds[i] == 20) {
                pinCount = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }

        if (technology == 2) {
            // Unlike category 5, the log is taken only inside the technology 2 and 4 branches,
            // which are the ones that use it.
            logComplexity = Math.Log(complexity);
            if (standard == 2) {
                baseRate = Math.Exp(1.62 - 0.0345*logComplexity + 0.0268*logComplexity*logComplexity);
            }
            else if (standard == 3 || standard == 4) {
                baseRate = Math.Exp(-0.0445*logComplexity + 0.0268*logComplexity*logComplexity);
            }
            else {
                baseRate = 7.4499998092651367 * Math.Pow(complexity + 100, 0.221);
            }
            temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
        }
        else if (technology == 3) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 4.4000000953674316 * Math.Pow(complexity + 100, 0.243);
            }
            else {
                baseRate = 8.5600004196167 * Math.Pow(complexity + 100, 0.243);
            }
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        else if (technology == 4) {
            logComplexity = Math.Log(complexity);
            if (standard == 0) {
                baseRate = 8.960000038146973 * Math.Pow(complexity + 100, 0.105);
            }
            else if (standard == 2) {
                baseRate = Math.Exp(1.25 + 0.0549*logComplexity + 0.00227*logComplexity*logComplexity);
            }
            else if (standard == 3 || standard == 4) {
                baseRate = Math.Exp(0.55 + 0.0549*logComplexity + 0.00227*logComplexity*logComplexity);
            }
            else {
                baseRate = 5.9699997901916504 * Math.Pow(complexity + 100, 0.105);
            }
            temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
        }
        // Adds the pin term for any technology: 64 pins under standard 3 add 2.59 * 64^0.44, about
        // 16.1. Standards 3 and 4 use 2.59 here, not the 0.33 of category 8. With a technology
        // outside 2 to 4, baseRate is this term alone, but temperatureFactor stays 0, so the rate
        // is still 0.
        if (standard == 2 || standard == 3 || standard == 4) {
            baseRate = 2.5899999141693115*Math.Pow(pinCount, 0.44) +baseRate;
        }
        else {
            baseRate = 5.0300002098083496*Math.Pow(pinCount, 0.44) +baseRate;
        }
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate*baseRate;
            }
            i++;
        }
        // Example: technology 3, complexity 0 under standard 3 gives 4.4 * 100^0.243, about 13.5.
        // Adding 64 pins (about 16.1) gives about 29.6, which is the rate at 40 degrees with
        // quality code 6, BaseRate 1 and quantity 1.
        failureRate = BaseRate*quantity*baseRate*temperatureFactor*qualityFactor*stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 25 is a short table keyed by attribute 36. Stress is 1, and temperature is 1 except
    /// for four types under standards 3 and 4.
    /// </summary>
    private static int CalculateCategory25(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 36) {
                category25Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // Types 154, 156, 3231, 2259 and 2260 use one rate for all standards.
        if (category25Type == 154) {
            baseRate = 2000.0;
        }
        else if (category25Type == 155) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 260.0;
            }
            else {
                baseRate = 500.0;
            }
        }
        else if (category25Type == 156) {
            baseRate = 100.0;
        }
        else if (category25Type == 157) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 26.0;
            }
            else {
                baseRate = 50.0;
            }
        }
        else if (category25Type == 3231) {
            baseRate = 150.0;
        }
        else if (category25Type == 2259) {
            baseRate = 300.0;
        }
        else if (category25Type == 2260) {
            baseRate = 2500.0;
        }
        stressFactor = 1.0;
        temperatureFactor = 1.0;
        // Curve 6 (0.35) applies only to types 155, 157, 3231 and 2259 under standards 3 and 4.
        // Types 154, 156 and 2260 never get a temperature factor.
        if (standard == 3 || standard == 4) {
            if (category25Type == 155) {
                temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
            }
            else if (category25Type == 157) {
                temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
            }
            else if (category25Type == 3231) {
                temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
            }
            else if (category25Type == 2259) {
                temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
            }
        }
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 154 with quality code 6 gives 2000 * BaseRate * quantity under every
        // standard.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 17. Type codes from attribute 28 set the base rate and pick the stress and
    /// temperature curves, with stress taken from condition 8.
    /// </summary>
    private static int CalculateCategory17(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            else if (conditionIds[i] == 8) {
                stressPercent = 100.0 * conditions[i].Weight;
            }
            i++;
        }

        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 28) {
                category17Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        if (category17Type == 83) {
            if (standard == 2) {
                baseRate = 0.50999999046325684;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.18000000715255737;
            }
            else {
                baseRate = 1.0;
            }
            stressFactor = StressFactor(4, stressPercent);
            temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
        }
        else if (category17Type == 84) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 2.0999999046325684;
            }
            else {
                baseRate = 4.0;
            }
            stressFactor = StressFactor(4, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category17Type == 85) {
            if (standard == 2) {
                baseRate = 0.50999999046325684;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.079999998211860657;
            }
            else {
                baseRate = 0.5;
            }
            stressFactor = StressFactor(3, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category17Type == 86) {
            if (standard == 2) {
                baseRate = 1.2000000476837158;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.23999999463558197;
            }
            else {
                baseRate = 3.0;
            }
            stressFactor = StressFactor(3, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category17Type == 87) {
            if (standard == 2) {
                baseRate = 1.5;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.30000001192092896;
            }
            else {
                baseRate = 3.0;
            }
            // Types 87 and 88 use curve 1 for both stress (slope 0.006) and temperature (0.05),
            // the flattest pair. Even 90 percent stress gives only exp(0.24), about 1.27.
            stressFactor = StressFactor(1, stressPercent);
            temperatureFactor = TemperatureFactor(1, temperature, ref activationEnergy);
        }
        else if (category17Type == 88) {
            if (standard == 2) {
                baseRate = 3.5999999046325684;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.70999997854232788;
            }
            else {
                baseRate = 7.0;
            }
            stressFactor = StressFactor(1, stressPercent);
            temperatureFactor = TemperatureFactor(1, temperature, ref activationEnergy);
        }
        else if (category17Type == 89) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 8.1999998092651367;
            }
            else {
                baseRate = 16.0;
            }
            stressFactor = StressFactor(3, stressPercent);
            temperatureFactor = TemperatureFactor(2, temperature, ref activationEnergy);
        }
        else if (category17Type == 90) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 21.0;
            }
            else {
                baseRate = 41.0;
            }
            stressFactor = StressFactor(3, stressPercent);
            temperatureFactor = TemperatureFactor(2, temperature, ref activationEnergy);
        }
        else if (category17Type == 91) {
            // Type 91 drops from 10 to 0.8 under standards 2 to 4, a much larger drop than the
            // roughly halved rates of types 84, 89, 90 and 92.
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 0.80000001192092896;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(4, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category17Type == 92) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 5.0999999046325684;
            }
            else {
                baseRate = 10.0;
            }
            stressFactor = StressFactor(4, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // A type outside 83 to 92 leaves all three factor locals at 0, so the rate is 0 even with
        // a valid quality code.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 19. Two type codes from attribute 30 give a per-unit rate that is multiplied by the
    /// count from attribute 43. Temperature uses curve 6, and stress is 1.
    /// </summary>
    private static int CalculateCategory19(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 30) {
                category19Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            else if (attributeIds[i] == 43) {
                category19Count = attributes[i].Level;
            }
            i++;
        }
        if (category19Type == 108) {
            if (standard == 2) {
                baseRate = 0.50999999046325684;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.14000000059604645;
            }
            else {
                baseRate = 1.0;
            }
        }
        else if (category19Type == 109) {
            if (standard == 2) {
                baseRate = 0.25999999046325684;
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 0.03999999910593033;
            }
            else {
                baseRate = 0.5;
            }
        }
        // Applied to every type, so a count of 0, including attribute 43 never having been
        // supplied, makes the rate 0. Example: type 108 under standard 3 with count 5 gives about
        // 0.14 * 5 = 0.7.
        baseRate *= category19Count;
        stressFactor = 1.0;
        temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // The kind-0 factor includes the count, since baseRate was multiplied by it before the
        // loop, but it does not include quantity.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 18. Type codes from attribute 29 pick the base rate, a stress curve from 1 to 3
    /// applied to condition 8, and a temperature curve from 2 to 4.
    /// </summary>
    private static int CalculateCategory18(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0,
            temperatureFactor = 0.0,
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            else if (conditionIds[i] == 8) {
                stressPercent = 100.0 * conditions[i].Weight;
            }
            i++;
        }

        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 29) {
                category18Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // Types 93 and 94 share 7.3 under standards 2 to 4 but differ otherwise (25 and 40).
        if (category18Type == 93) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.3000001907348633;
            }
            else {
                baseRate = 25.0;
            }
            stressFactor = StressFactor(2, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category18Type == 94) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 7.3000001907348633;
            }
            else {
                baseRate = 40.0;
            }
            stressFactor = StressFactor(2, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category18Type == 95) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 18.0;
            }
            else {
                baseRate = 35.0;
            }
            stressFactor = StressFactor(2, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category18Type == 96) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 26.0;
            }
            else {
                baseRate = 50.0;
            }
            stressFactor = StressFactor(2, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category18Type == 97) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 13.0;
            }
            else {
                baseRate = 25.0;
            }
            // Types 97 to 100, 104 and 105 use the flattest stress curve, 1.
            stressFactor = StressFactor(1, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category18Type == 98) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 21.0;
            }
            else {
                baseRate = 40.0;
            }
            stressFactor = StressFactor(1, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category18Type == 99) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 13.0;
            }
            else {
                baseRate = 25.0;
            }
            stressFactor = StressFactor(1, stressPercent);
            temperatureFactor = TemperatureFactor(2, temperature, ref activationEnergy);
        }
        else if (category18Type == 100) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 21.0;
            }
            else {
                baseRate = 40.0;
            }
            stressFactor = StressFactor(1, stressPercent);
            temperatureFactor = TemperatureFactor(2, temperature, ref activationEnergy);
        }
        else if (category18Type == 101) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 87.0;
            }
            else {
                baseRate = 170.0;
            }
            stressFactor = StressFactor(2, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category18Type == 102) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 120.0;
            }
            else {
                baseRate = 240.0;
            }
            stressFactor = StressFactor(2, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category18Type == 103) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 13.0;
            }
            else {
                baseRate = 25.0;
            }
            stressFactor = StressFactor(3, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category18Type == 104) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 100.0;
            }
            else {
                baseRate = 200.0;
            }
            stressFactor = StressFactor(1, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category18Type == 105) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 180.0;
            }
            else {
                baseRate = 350.0;
            }
            stressFactor = StressFactor(1, stressPercent);
            temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        }
        else if (category18Type == 106) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 44.0;
            }
            else {
                baseRate = 85.0;
            }
            stressFactor = StressFactor(3, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        else if (category18Type == 107) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 62.0;
            }
            else {
                baseRate = 120.0;
            }
            stressFactor = StressFactor(3, stressPercent);
            temperatureFactor = TemperatureFactor(4, temperature, ref activationEnergy);
        }
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 101 under standard 1 gives 170. Condition 8 Weight 0.9 on curve 2 gives
        // exp(0.009 * 40), about 1.43, so with 40 degrees, quality code 6, BaseRate 1 and quantity
        // 1 the rate is about 244.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 24. Type codes from attribute 35 set the base rate, while every type uses stress
    /// curve 3 on condition 8 and temperature curve 3.
    /// </summary>
    private static int CalculateCategory24(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0,
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            else if (conditionIds[i] == 8) {
                stressPercent = 100.0 * conditions[i].Weight;
            }
            i++;
        }

        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 35) {
                category24Type = attributes[i].Level;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        // Types 147 and 149 drop sharply under standards 2 to 4, to about 1.9 and 3.9 against 70.
        if (category24Type == 147) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 1.8999999761581421;
            }
            else {
                baseRate = 70.0;
            }
        }
        else if (category24Type == 148) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 140.0;
            }
            else {
                baseRate = 270.0;
            }
        }
        else if (category24Type == 149) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 3.9000000953674316;
            }
            else {
                baseRate = 70.0;
            }
        }
        else if (category24Type == 150) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 26.0;
            }
            else {
                baseRate = 50.0;
            }
        }
        else if (category24Type == 151) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 26.0;
            }
            else {
                baseRate = 50.0;
            }
        }
        else if (category24Type == 152) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 26.0;
            }
            else {
                baseRate = 50.0;
            }
        }
        else if (category24Type == 153) {
            if (standard == 2 || standard == 3 || standard == 4) {
                baseRate = 21.0;
            }
            else {
                baseRate = 25.0;
            }
        }
        // Stress and temperature are computed even for an unmatched type, but baseRate 0 still
        // gives a zero rate. activationEnergy is set to 0.15 in every case.
        stressFactor = StressFactor(3, stressPercent);
        temperatureFactor = TemperatureFactor(3, temperature, ref activationEnergy);
        qualityFactor = QualityFactor(qualityLevel);
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // Example: type 153 under standard 3 gives 21. At 40 degrees with condition 8 Weight 0.5,
        // both factors are 1, so the rate is 21 * quality factor * BaseRate * quantity.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }

    /// <summary>
    /// Category 9. The rated value from attribute 21 and the technology from attribute 12 set the
    /// base rate. Each technology has its own threshold on the rated value that selects between two
    /// temperature curves.
    /// </summary>
    private static int CalculateCategory9(int itemId, int category, int attributeCount, int[] attributeIds, Reading[] attributes, 
        int conditionCount, int[] conditionIds, Reading[] conditions, int factorCount, int[] factorKinds, 
        ref double failureRate, double[] factors, ref double activationEnergy) {
        int i;
        double baseRate = 0.0, 
            temperatureFactor = 0.0, 
            qualityFactor = 0.0, 
            stressFactor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        i = 0;
        while (i < conditionCount) {
            if (conditionIds[i] == 5) {
                temperature = conditions[i].Weight;
            }
            else if (conditionIds[i] == 0) {
                quantity = conditions[i].Level;
            }
            i++;
        }
        i = 0;
        while (i < attributeCount) {
            if (attributeIds[i] == 12) {
                technology = attributes[i].Level;
            }
            else if (attributeIds[i] == 21) {
                ratedValue = attributes[i].Weight;
            }
            else if (attributeIds[i] == 14) {
                variant = attributes[i].Level;
            }
            else if (attributeIds[i] == 22) {
                qualityLevel = attributes[i].Level;
            }
            i++;
        }
        if (technology == 2) {
            if (standard == 2 || standard == 3 || standard == 4) {
                // Standards 2 to 4 scale the rated value by 1.024 inside the power, and other
                // standards use it as is. Example: ratedValue 1 under standard 1 gives 24.68 *
                // 1.25^0.378, about 26.9.
                baseRate = 12.689999580383301 * 
                    Math.Pow(1.024*ratedValue + 0.25, 0.378);
            }
            else {
                baseRate = 24.680000305175781 * 
                    Math.Pow(ratedValue + 0.25, 0.378);
            }
            // Technology 2 threshold: a rated value below 2.188 (other standards) or at most 2.24
            // (standards 2 to 4) uses curve 7 (0.4). Higher values use curve 6 (0.35).
            if ((standard != 2 && standard != 3 && standard != 4 && ratedValue < 2.187999963760376)
                || ((standard == 2 || standard == 3 || standard == 4) && ratedValue <= 2.240000009536743)) {
                temperatureFactor = TemperatureFactor(7, temperature, ref activationEnergy);
            }
            else {
                temperatureFactor = TemperatureFactor(6, temperature, ref activationEnergy);
            }
        }
        else if (technology == 3) {
            if (standard == 2) {
                baseRate =  9.5500001907348633 * 
                    Math.Pow(1.024*ratedValue + 0.25, 0.321);
            }
            else if (standard == 3 || standard == 4) {
                baseRate = 2.00 * 
                    Math.Pow(1.024 * ratedValue + 0.25, 0.321);
            }
            else {
                baseRate = 18.579999923706055 * 
                    Math.Pow(ratedValue + 0.25, 0.321);
            }
            // Technologies 3 and 4 use the 37.11 / 38 threshold of category 10, choosing curve 9
            // or curve 8.
            if ((standard != 2 && standard != 3 && standard != 4 && ratedValue < 37.11000061035156)
                || ((standard == 2 || standard == 3 || standard == 4) && ratedValue <= 38.0)) {
                temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
            }
            else {
                temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
            }
        }
        else if (technology == 4) {
            // Same 0.001-scaled log as category 10. For example, ratedValue 1000 under standard 2
            // gives exp(2.86), about 17.5.
            double logValue = Math.Log(0.001*ratedValue);
            if (standard == 0) {
                baseRate = 16.270000457763672 * 
                    Math.Pow(ratedValue + 0.25, 0.271);
            }
            else if (standard == 2) {
                baseRate = Math.Exp(2.86 + 0.141*logValue + 0.00442*logValue*logValue);
            }
            else if (standard == 3 || standard == 4) {
                baseRate = Math.Exp(2.2 + 0.141*logValue + 0.00442*logValue*logValue);
            }
            else {
                baseRate = 14.0 * 
                    Math.Pow(ratedValue + 0.25, 0.20999999999999999);
            }
            if ((standard != 2 && standard != 3 && standard != 4 && ratedValue < 37.11000061035156)
                || ((standard == 2 || standard == 3 || standard == 4) && ratedValue <= 38.0)) {
                temperatureFactor = TemperatureFactor(9, temperature, ref activationEnergy);
            }
            else {
                temperatureFactor = TemperatureFactor(8, temperature, ref activationEnergy);
            }
        }
        qualityFactor = QualityFactor(qualityLevel);
        stressFactor = 1.0;
        i = 0;
        while (i < factorCount) {
            if (factorKinds[i] == 2) {
                factors[i] = temperatureFactor;
            }
            if (factorKinds[i] == 3) {
                factors[i] = stressFactor;
            }
            if (factorKinds[i] == 1) {
                factors[i] = qualityFactor;
            }
            if (factorKinds[i] == 0) {
                factors[i] = BaseRate * baseRate;
            }
            i++;
        }
        // A technology outside 2 to 4 leaves baseRate and temperatureFactor at 0, so the rate is 0
        // and activationEnergy stays 0.
        failureRate = BaseRate * quantity * baseRate * temperatureFactor * qualityFactor * stressFactor;
        return 1;
    }
    /// <summary>
    /// Returns positions in ids, and so in readings, chosen by three independent rules: a count
    /// index for category 26, one of two complexity indices for category 7, and members of three id
    /// pairs picked by a selector. Indices are added in that rule order, and the list is empty when
    /// no rule fires. Only the first count entries are scanned, and no static field is read or
    /// written.
    /// </summary>
    public static List<int> CollectApplicableIndices(int category, int count, int[] ids, Reading[] readings) {
        int i;
        int typeIndex;
        int typeValue;
        int countIndex;
        int selectorIndex;
        int selector;
        int firstIndex;
        int secondIndex;
        int thirdIndex;
        int firstAltIndex;
        int thirdAltIndex;
        int secondAltIndex;
        int technology;
        int alternateComplexityIndex;
        int standard;
        int complexityIndex;
        int technologyIndex;
        List<int> list = new List<int>();
        // Read once; only the category 7 rule below depends on it.
        standard = CodeRegistry.GetTelcordiaIssue();
        // -1 marks an id as not found. A real index is never negative, so every rule below tests
        // against -1 before using a position.
        countIndex = -1;
        typeIndex = -1;
        typeValue = -1;
        alternateComplexityIndex = -1;
        complexityIndex = -1;
        technologyIndex = -1;
        technology = -1;
        i = 0;
        // First scan: each id found records its position, and a later duplicate overwrites an
        // earlier one, so the last occurrence wins. The ifs are independent, but one entry can
        // match only one of these distinct ids.
        while (i < count) {
            if (ids[i] == 41) {
                countIndex = i;
            }
            if (ids[i] == 37) {
                typeIndex = i;
            }
            if (ids[i] == 12) {
                technologyIndex = i;
            }
            if (ids[i] == 13) {
                complexityIndex = i;
            }
            if (ids[i] == 758) {
                alternateComplexityIndex = i;
            }
            i++;
        }
        if (typeIndex != -1) {
            typeValue = readings[typeIndex].Level;
        }
        if (technologyIndex != -1) {
            technology = readings[technologyIndex].Level;
        }
        // Adds the count index when category is 26, a count and a type are present, and the type
        // is neither 166 nor 167. Those two are the types whose base rate in CalculateCategory26
        // uses the count.
        if (((category == 26) && (countIndex != -1)) && ((typeValue != -1) && (typeValue != 166))) {
            if (typeValue != 167) {
                list.Add(countIndex);
            }
        }
        // Category 7 rule; it needs complexity, alternate complexity and technology all present.
        // The index added is that of the input CalculateCategory7 does not read in this setup.
        // Standards 2 to 4 with technology 4 read attribute 758, so 13 is listed; every other
        // combination reads 13, so 758 is listed.
        if (((category == 7) && (complexityIndex != -1)) && ((alternateComplexityIndex != -1) && (technology != -1))) {
            if (((standard == 2) || (standard == 3)) || (standard == 4)) {
                if (technology != 4) {
                    list.Add(alternateComplexityIndex);
                }
                else {
                    list.Add(complexityIndex);
                }
            }
            else {
                list.Add(alternateComplexityIndex);
            }
        }
        // Second rule: reset the pair positions. This rule does not depend on category.
        selectorIndex = -1;
        firstIndex = -1;
        firstAltIndex = -1;
        secondIndex = -1;
        secondAltIndex = -1;
        thirdIndex = -1;
        thirdAltIndex = -1;
        i = 0;
        // Here the tests are chained with else-if, which gives the same result because the ids
        // differ; again the last occurrence of each id wins.
        while (i < count) {
            if (ids[i] == 365) {
                selectorIndex = i;
            }
            else if (ids[i] == 6) {
                firstIndex = i;
            }
            else if (ids[i] == 7) {
                secondIndex = i;
            }
            else if (ids[i] == 8) {
                thirdIndex = i;
            }
            else if (ids[i] == 366) {
                firstAltIndex = i;
            }
            else if (ids[i] == 368) {
                secondAltIndex = i;
            }
            else if (ids[i] == 54) {
                thirdAltIndex = i;
            }
            i++;
        }
        // Without id 365, this rule adds nothing. Each pair contributes only when both of its
        // members are present: ids 6 and 366, 7 and 368, 8 and 54.
        if (selectorIndex != -1) {
            selector = readings[selectorIndex].Level;
            // Selector 392 picks the second member of each complete pair (366, 368, 54), and any
            // other selector value picks the first (6, 7, 8). Example: ids [365, 6, 366, 8] with
            // selector 392 yields [2], because pair 8 and 54 is incomplete.
            if (selector == 392) {
                if ((firstIndex != -1) && (firstAltIndex != -1)) {
                    list.Add(firstAltIndex);
                }
                if ((secondIndex != -1) && (secondAltIndex != -1)) {
                    list.Add(secondAltIndex);
                }
                if ((thirdIndex != -1) && (thirdAltIndex != -1)) {
                    list.Add(thirdAltIndex);
                }
            }
            else {
                if ((firstIndex != -1) && (firstAltIndex != -1)) {
                    list.Add(firstIndex);
                }
                if ((secondIndex != -1) && (secondAltIndex != -1)) {
                    list.Add(secondIndex);
                }
                if ((thirdIndex != -1) && (thirdAltIndex != -1)) {
                    list.Add(thirdIndex);
                }
            }
        }
        // The caller owns the new list; indices appear at most once per rule, in the order count,
        // complexity, then pairs 1 to 3.
        return list;
    }
    /// <summary>
    /// Turns an operating temperature in degrees into a multiplier relative to 40 degrees, using
    /// one of ten activation energies. The factor is 1 at 40, above 1 when hotter and below 1 when
    /// cooler, and the energy used is reported through activationEnergy.
    /// </summary>
    private static double TemperatureFactor(int curve, double operatingTemperature, ref double activationEnergy) {
        double factor;
        // Indexed by curve - 1, so curve numbers run from 1 to 10; any other number throws
        // IndexOutOfRangeException.
        double[] energies = new double[] { 0.05, 0.1, 0.15, 0.22, 0.28, 0.35, 0.4, 0.45, 0.56, 0.7 };
        int standard = CodeRegistry.GetTelcordiaIssue();
        curve--;
        // Only standards 2, 3 and 4 raise cooler temperatures to 30, so there the factor never
        // falls below its value at 30. Other standards use the temperature as given.
        if ((standard == 2) || (standard == 3) || (standard == 4)) {
            if (operatingTemperature < 30.0) {
                operatingTemperature = 30.0;
            }
        }
        // The parameter is a copy, so the clamp and the 273 offset do not change the caller's
        // temperature field.
        operatingTemperature += 273.00000;
        // 0.0031948881789137379 equals 1/313, that is 1/(40 + 273), so the exponent is zero at 40.
        // Example, curve 7 (0.4) at 20 degrees under standard 3: clamped to 30, T = 303, and 1/313
        // - 1/303 is about -0.0001054. Multiplied by 0.4 and divided by 8.62e-5 that is -0.489,
        // and exp gives about 0.61.
        factor = energies[curve]*(0.0031948881789137379 - 1.0/operatingTemperature)/8.620000153314322e-05;
        factor = Math.Exp(factor);
        // Each call overwrites the reported energy, so when a method calls this helper more than
        // once, the last call decides what the caller sees.
        activationEnergy = energies[curve];
        return factor;
    }

    /// <summary>
    /// Exponential stress multiplier around 50 percent: exp(slope * (stress - 50)). It equals 1 at
    /// 50, exceeds 1 for higher stress and falls below 1 for lower stress.
    /// </summary>
    private static double StressFactor(int curve, double stress) {
        double factor;
        // Eleven slopes indexed by curve - 1, so curves 1 to 11 are valid; curve 11 has the same
        // slope as curve 1.
        double[] slopes = new double[] {
        0.006, 0.009, 0.013, 0.019, 0.024, 0.029, 0.035, 0.041, 0.046, 0.059,
        0.006
    };
        double reference = 50.0;
        curve--;
        // Example: curve 5 (0.024) at 80 percent gives exp(0.72), about 2.05. At 0 percent, the
        // value a stress field holds before any condition has set it, the factor is exp(-1.2),
        // about 0.30.
        factor = slopes[curve]*(stress - reference);
        factor = Math.Exp(factor);
        return factor;
    }

    /// <summary>
    /// Maps a quality code to a multiplier: 187 gives 6, 5 gives 3, 6 gives 1, and 7 gives 0.8
    /// under standards 2 to 4 or 0.9 otherwise.
    /// </summary>
    private static double QualityFactor(int quality) {
        double factor = 0.0;
        int standard = CodeRegistry.GetTelcordiaIssue();
        if (quality == 187) {
            factor = 6.0;
        }
        else if (quality == 5) {
            factor = 3.0;
        }
        else if (quality == 6) {
            factor = 1;
        }
        else if (quality == 7) {
            if ((standard == 2) || (standard == 3) || (standard == 4)) {
                factor = 0.80000001192092896;
            }
            else {
                factor = 0.89999997615814209;
            }
        }
        // Any other code, including 0 in a field no call has set yet, returns the initial 0, and
        // so yields a zero failure rate.
        return factor;
    }

    /// <summary>
    /// Scratch inputs shared by all category methods. Each call overwrites only the fields whose
    /// ids appear in its input, and the rest keep values from earlier calls, starting at 0.
    /// quantity multiplies only the total rate, not the kind-0 factor.
    /// </summary>
    static int quantity;
    static int category22Type;
    /// <summary>
    /// Read from attribute 22 by every category method; category 12 can also change it from 7 to 6.
    /// </summary>
    static int qualityLevel;
    static int variant;
    static int elementCount;
    /// <summary>
    /// Set from condition id 5 by every category method except 27; TemperatureFactor receives a
    /// copy.
    /// </summary>
    static double temperature;
    static int category20Type;
    /// <summary>
    /// Written from condition 8 in categories 14, 17, 18, 23 and 24, but from condition 6 in
    /// category 20, and read by all six.
    /// </summary>
    static double stressPercent;
    static int category27Type;
    static int technology;
    /// <summary>
    /// An int read from attribute 13 by categories 5, 6 and 7; their power laws add 100 to it.
    /// </summary>
    static int complexity;
    static int category15Type;
    /// <summary>
    /// Written only by category 15, from condition 7.
    /// </summary>
    static double secondStressPercent;
    /// <summary>
    /// Written from condition 6 by categories 14 and 15.
    /// </summary>
    static double thirdStressPercent;
    static int category10Type;
    /// <summary>
    /// Read from attribute 21's Weight by categories 9, 10 and 11, the only attribute value read as
    /// a double.
    /// </summary>
    static double ratedValue;
    static int category21Type;
    /// <summary>
    /// Read from attribute 20 by categories 6 and 8, and used as the base of a 0.44 power.
    /// </summary>
    static int pinCount;
    static int category26Type;
    static int category26Count;
    static int category13Type;
    static int category13Grade;
    static int category12Condition;
    static int category12Type;
    static int category25Type;
    static int category17Type;
    static int category19Type;
    static int category19Count;
    static int category18Type;
    static int category24Type;
    static int category23Type;
    static int category23Count;
    static int category16Type;
    static int category14Type;
}
