/*
 * Computes part failure rates and checks part inputs for several part families. All inputs are
 * read by numeric key through FindIntValue and FindDoubleValue. Check methods return SuccessCode
 * or ErrorCode and set message when they fail. Rate methods multiply a base rate by ScaleFactor,
 * store it under key 227 and their other factors under further keys with SetValueForKey, then set
 * failureRate to the product of these values and the quantity from key 0. List methods return
 * positions in the keys array for inputs that are excluded for the current type. Two shared
 * switches steer most methods: GetFlagAsInt() == 1 (the hybrid case) and the project's
 * ReportShowFooter (the GJB parts-count flag), which the methods read again on every call.
 */
using System;
using System.Collections.Generic;

internal partial class ReliabilityCalculator
{
  /// <summary>
  /// Under the hybrid flag it returns SuccessCode without reading any input. Otherwise each check
  /// below sets message and returns ErrorCode on the first failure, and later checks are skipped.
  /// </summary>
  private static int CheckTemperatureAndStress(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
  {
    if (ReliabilityCalculator.GetFlagAsInt() == 1)
      return ReliabilityCalculator.SuccessCode;
    // The stress and temperature range check applies only when the GJB parts-count flag is off.
    if (!StartupManager.GetCurrentProject().ReportShowFooter)
    {
      // Input 883 does nothing here except choose between the two stress and temperature formulas
      // below. Inputs 869 and 870 are Ts and Tm, the names the first error message uses.
      int stressType = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 883);
      double temperatureS = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 869);
      double temperatureM = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 870);
      double ambient = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
      double firstStress = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 54);
      double secondStress = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 370);
      // Ts equal to Tm passes. Only a strictly larger Ts is rejected, and that happens before the
      // range check.
      if (temperatureS > temperatureM)
      {
        message = "Ts must be less than Tm.";
        return ReliabilityCalculator.ErrorCode;
      }
      int code;
      // The success and error codes are reused here as a two-way selector: SuccessCode when 883 is
      // 2046, ErrorCode otherwise. The same selector is passed to both helpers below.
      if (stressType == 2046)
        code = ReliabilityCalculator.SuccessCode;
      else
        code = ReliabilityCalculator.ErrorCode;
      // The stress value is built from Ts, Tm and both stress inputs. The temperature value is
      // built only from ambient and Tm.
      double stress = ReliabilityCalculator.ComputeWeightedFraction(code, temperatureS, temperatureM, firstStress, secondStress);
      double temperature = ReliabilityCalculator.AdjustByThreshold(code, ambient, temperatureM);
      // Only an ErrorCode result stops the check, keeping whatever message that call set. Any
      // other result falls through to SuccessCode. The two labels are the names that call receives
      // for the stress and temperature values.
      if (ReliabilityCalculator.ValidateRangeWithSegment(0.0, 10, ReliabilityCalculator.BaseRates, ReliabilityCalculator.Indices13, ReliabilityCalculator.BaseRateCurves, stress, temperature, "Electrical stress (S)", "Temperature (degC)", ref message) == ReliabilityCalculator.ErrorCode)
        return ReliabilityCalculator.ErrorCode;
    }
    return ReliabilityCalculator.SuccessCode;
  }

  /// <summary>
  /// Returns one entry of a single-row, 19-column table, with the column chosen by
  /// MapCodeToIndex(environment). That index must lie in 0 to 18, or the array access throws
  /// IndexOutOfRangeException. Example: index 2 gives 0.402.
  /// </summary>
  private static double GetFixedFactor(int environment)
  {
    double[,] numArray = new double[1, 19]{
      {
        0.212,
        0.255,
        0.402,
        1.181,
        1.533,
        3.246,
        1.772,
        1.123,
        0.709,
        1.497,
        4.662,
        3.623,
        6.661,
        1.951,
        3.663,
        4.18,
        0.127,
        7.803,
        4.18
      }
    };
    return numArray[0, ReliabilityCalculator.MapCodeToIndex(environment)];
  }

  /// <summary>
  /// Rates a part by its style code 783 in one of three ways. Mode 0 with the GJB flag off uses a
  /// temperature-based product, and mode 0 with the flag on uses a per-environment table. Any other
  /// mode uses a fixed rate per style. Each way writes keys 227, 228, 230, 231, 233 and 234 before
  /// it sets failureRate, and the method returns SuccessCode on every path.
  /// </summary>
  private static int ComputeFailureRate(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues)
  {
    double baseRate = 0.0;
    // Quantity multiplies the rate on every path, so a quantity of 0 gives a zero rate.
    int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
    int style = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 783);
    int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
    int quality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 784);
    int chipQuality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 935);
    int familyCode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 786);
    int typeCode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 787);
    int insulationClass = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 788);
    int construction = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 789);
    double ambient = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
    double operating = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 785);
    if (mode == 0)
    {
      // The hot spot adds 1.1 times the operating-minus-ambient difference to ambient, the same
      // formula CheckInsulationTemperature tests against the class limit. Example: ambient 40 and
      // operating 90 give 40 + 1.1 × 50 = 95.
      double hotSpot = ambient + 1.1 * (operating - ambient);
      // Stays 0.0 when insulationClass matches no case below, and that 0.0 is passed to the lookup
      // unchanged.
      double insulationIndex = 0.0;
      if (style == 1829)
      {
        // Style 1829 accepts seven classes, which map to indices 1 to 6. Classes 1833 and 1834
        // share index 3, so those two rate alike here.
        switch (insulationClass)
        {
          case 1831:
            insulationIndex = 1.0;
            break;
          case 1832:
            insulationIndex = 2.0;
            break;
          case 1833:
            insulationIndex = 3.0;
            break;
          case 1834:
            insulationIndex = 3.0;
            break;
          case 1835:
            insulationIndex = 4.0;
            break;
          case 1836:
            insulationIndex = 5.0;
            break;
          case 1837:
            insulationIndex = 6.0;
            break;
        }
        // The first argument, 6, equals the number of distinct indices the switch above can
        // produce. The looked-up value is scaled by ScaleFactor like the other base rates in this
        // file.
        baseRate = ReliabilityCalculator.LookupStructValue(6, ReliabilityCalculator.Values91, ReliabilityCalculator.Indices14, ReliabilityCalculator.FactorCurves, insulationIndex, hotSpot) * ReliabilityCalculator.ScaleFactor;
      }
      else if (style == 1830)
      {
        // Style 1830 stops at class 1835 (index 4), and CheckInsulationTemperature rejects 1836
        // and 1837 for this style. An unmatched class leaves the index at 0.0.
        switch (insulationClass)
        {
          case 1831:
            insulationIndex = 1.0;
            break;
          case 1832:
            insulationIndex = 2.0;
            break;
          case 1833:
            insulationIndex = 3.0;
            break;
          case 1834:
            insulationIndex = 3.0;
            break;
          case 1835:
            insulationIndex = 4.0;
            break;
        }
        // Here the first argument is 4, matching indices 1 to 4, and the lookup uses its own
        // value, index and curve tables.
        baseRate = ReliabilityCalculator.LookupStructValue(4, ReliabilityCalculator.Values92, ReliabilityCalculator.Indices15, ReliabilityCalculator.ModifierCurves, insulationIndex, hotSpot) * ReliabilityCalculator.ScaleFactor;
      }
      else if (style == 2216)
        baseRate = 0.002 * ReliabilityCalculator.ScaleFactor;
      // Style 2216 took a fixed 0.002 base above. A style other than 1829, 1830 and 2216 keeps
      // base 0.0, and GetBaseRate, GetPowerFactor and GetCurveFactor also return 0.0 for it.
      double environmentFactor = ReliabilityCalculator.GetBaseRate(style, environment);
      double qualityFactor = ReliabilityCalculator.GetPackagingFactor(style, quality, chipQuality);
      double familyFactor = ReliabilityCalculator.GetPowerFactor(style, familyCode, typeCode);
      double constructionFactor = ReliabilityCalculator.GetSeriesFactor(style, construction);
      double temperatureFactor = ReliabilityCalculator.GetCurveFactor(style, hotSpot);
      // All factors are stored before the product is formed, so the breakdown under these keys
      // matches the rate that follows. Example with the flag off: style 1830, quality 1783,
      // typeCode 1845 and construction 1839 give quality 3.0, family 3.0, construction 2.0 and
      // temperature 1.0. The rate is then 18 × base × environment factor × quantity.
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, baseRate);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, environmentFactor);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, qualityFactor);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 233, familyFactor);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 234, constructionFactor);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 230, temperatureFactor);
      // The temperature factor is written to key 230 and enters this product together with base,
      // environment, quality, family and construction factors and the quantity.
      failureRate = baseRate * environmentFactor * qualityFactor * familyFactor * constructionFactor * temperatureFactor * (double) quantity;
      // When the GJB parts-count flag is set, every value computed above is overwritten. The rate becomes a
      // per-environment table value times the quality factor, and the other factor keys are
      // reported as 1.0 so the stored breakdown still multiplies out to the rate.
      if (StartupManager.GetCurrentProject().ReportShowFooter)
      {
        // The rate here comes from GetResistorFactor's per-environment table, scaled by
        // ScaleFactor. Example: style 1830, typeCode 1845, quality 1777 and environment index 0
        // select row 6 and give 0.009. The flag-on quality factor is 0.6, so the rate is 0.0054 ×
        // ScaleFactor × quantity.
        double partRate = ReliabilityCalculator.GetResistorFactor(environment, style, familyCode, typeCode, construction) * ReliabilityCalculator.ScaleFactor;
        double partQuality = ReliabilityCalculator.GetPackagingFactor(style, quality, chipQuality);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, partRate);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, partQuality);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, 1.0);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 233, 1.0);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 234, 1.0);
        ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 230, 1.0);
        failureRate = partRate * partQuality * (double) quantity;
      }
    }
    else
    {
      // Any mode other than 0 ignores environment, quality and temperature. Style 1829 rates 0.011
      // and style 1830 rates 0.0015 before scaling, while 2216 and unknown styles rate 0.0.
      // Setting every other factor to 1.0 keeps the stored breakdown equal to the rate.
      if (style == 1829)
        baseRate = 0.011;
      else if (style == 1830)
        baseRate = 0.0015;
      double scaledRate = baseRate * ReliabilityCalculator.ScaleFactor;
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, scaledRate);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, 1.0);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, 1.0);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 233, 1.0);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 234, 1.0);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 230, 1.0);
      failureRate = scaledRate * (double) quantity;
    }
    // Unmatched codes are never reported as errors here. Most factor helpers turn them into 0.0,
    // which gives a zero rate.
    return ReliabilityCalculator.SuccessCode;
  }

  /// <summary>
  /// Picks row 0, 1 or 2 of Matrices152 for styles 1829, 1830 and 2216, with the column from
  /// MapCodeToIndex(environment). Unknown styles return 0.0 without indexing the table, so only the
  /// three known styles depend on the environment index being in range.
  /// </summary>
  private static double GetBaseRate(int style, int environment)
  {
    switch (style)
    {
      case 1829:
        return ReliabilityCalculator.Matrices152[0, ReliabilityCalculator.MapCodeToIndex(environment)];
      case 1830:
        return ReliabilityCalculator.Matrices152[1, ReliabilityCalculator.MapCodeToIndex(environment)];
      case 2216:
        return ReliabilityCalculator.Matrices152[2, ReliabilityCalculator.MapCodeToIndex(environment)];
      default:
        return 0.0;
    }
  }

  /// <summary>
  /// Quality factors differ between the two branches of the GJB parts-count flag, for example 1777 on style 1830
  /// gives 0.3 in one and 0.6 in the other. Style 2216 is keyed on chipQuality, not quality. An
  /// unmatched code gives 0.0, which zeroes the rate.
  /// </summary>
  private static double GetPackagingFactor(int style, int quality, int chipQuality)
  {
    // Style 1829 has the same four factors in both branches. Only styles 1830 and 2216 differ
    // between the flag-off and flag-on tables.
    if (!StartupManager.GetCurrentProject().ReportShowFooter)
    {
      if (style == 1829)
      {
        switch (quality)
        {
          case 1777:
            return 0.3;
          case 1781:
            return 0.6;
          case 1782:
            return 1.0;
          case 1783:
            return 3.5;
        }
      }
      else if (style == 1830)
      {
        switch (quality)
        {
          case 1777:
            return 0.3;
          case 1781:
            return 0.6;
          case 1782:
            return 1.0;
          case 1783:
            return 3.0;
        }
      }
      else if (style == 2216)
      {
        // Style 2216 switches on chipQuality with codes 1776, 1777, 1780 and 1783. Codes 1781 and
        // 1782, which the other styles accept, give 0.0 here.
        switch (chipQuality)
        {
          case 1776:
            return 0.4;
          case 1777:
            return 0.6;
          case 1780:
            return 1.0;
          case 1783:
            return 3.5;
        }
      }
    }
    else
    {
      if (style == 1829)
      {
        switch (quality)
        {
          case 1777:
            return 0.3;
          case 1781:
            return 0.6;
          case 1782:
            return 1.0;
          case 1783:
            return 3.5;
        }
      }
      else if (style == 1830)
      {
        switch (quality)
        {
          case 1777:
            return 0.6;
          case 1781:
            return 0.6;
          case 1782:
            return 1.0;
          case 1783:
            return 3.0;
        }
      }
      else if (style == 2216)
      {
        switch (chipQuality)
        {
          case 1776:
            return 0.6;
          case 1777:
            return 0.6;
          case 1780:
            return 1.0;
          case 1783:
            return 3.0;
        }
      }
    }
    // Reached by unknown styles and by any code that the style's switch does not match.
    return 0.0;
  }

  /// <summary>
  /// Style 1829 is keyed on familyCode and style 1830 on typeCode, each with four codes; 1844 and
  /// 1847 both give 1.0. Style 2216 always gets 1.0. An unmatched style or code falls through to
  /// 0.0, which zeroes the product in ComputeFailureRate.
  /// </summary>
  private static double GetPowerFactor(int style, int familyCode, int typeCode)
  {
    if (style == 1829)
    {
      switch (familyCode)
      {
        case 1840:
          return 1.0;
        case 1841:
          return 2.0;
        case 1842:
          return 5.0;
        case 1843:
          return 8.0;
      }
    }
    else if (style == 1830)
    {
      switch (typeCode)
      {
        case 1844:
          return 1.0;
        case 1845:
          return 3.0;
        case 1846:
          return 8.0;
        case 1847:
          return 1.0;
      }
    }
    else if (style == 2216)
      return 1.0;
    return 0.0;
  }

  /// <summary>
  /// Only style 1830 depends on construction, and code 1839 doubles the rate. Unlike the other
  /// factor helpers, every unmatched style or code returns 1.0, so this factor can never zero the
  /// product.
  /// </summary>
  private static double GetSeriesFactor(int style, int construction)
  {
    if (style == 1830)
    {
      switch (construction)
      {
        case 1838:
          return 1.0;
        case 1839:
          return 2.0;
      }
    }
    return 1.0;
  }

  /// <summary>
  /// Only style 2216 varies with temperature, through the nearest entry in MatrixCurve. An unknown
  /// style gives 0.0.
  /// </summary>
  private static double GetCurveFactor(int style, double hotSpot)
  {
    switch (style)
    {
      case 1829:
        return 1.0;
      case 1830:
        return 1.0;
      case 2216:
        return ReliabilityCalculator.InterpolateNearest(ReliabilityCalculator.MatrixCurve.GetLength(0), ref ReliabilityCalculator.MatrixCurve, hotSpot);
      default:
        return 0.0;
    }
  }

  /// <summary>
  /// Returns the positions of attributes that are excluded for the current style, such as 786 when
  /// the style is not 1829. The two branches of the GJB parts-count flag select different sets. The hybrid flag
  /// path delegates entirely to CollectMappedIds.
  /// </summary>
  private static List<int> BuildPartAttributeList(int count, int[] keys, Reading[] readings)
  {
    // Entries come from IndexOfValue over keys, so each entry is a position in the keys array, not
    // a key value.
    List<int> list = new List<int>();
    if (ReliabilityCalculator.GetFlagAsInt() != 1)
    {
      if (!StartupManager.GetCurrentProject().ReportShowFooter)
      {
        // Style is read with zero and null for the parent arguments, so only this part's own
        // readings decide the list. Each test follows which inputs the flag-off rate reads. Family
        // 786 is read only for 1829, type 787 and construction 789 only for 1830, and insulation
        // class 788 only for those two.
        int style = ReliabilityCalculator.FindIntValue(count, keys, readings, 0, (int[]) null, (Reading[]) null, 783);
        if (style != 1829)
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 786));
        if (style != 1830)
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 787));
        if (style != 1830)
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 789));
        if (style != 1829 && style != 1830)
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 788));
        // Styles 1829 and 1830 are rated by quality (784), so chipQuality (935) is listed for
        // them. Style 2216 is rated by chipQuality, so 784 is listed instead. Example: style 2216
        // lists 786, 787, 789, 788 and 784, and style 1830 lists only 786 and 935.
        if (style != 1829 && style != 1830)
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 784));
        else
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 935));
      }
      else
      {
        int style = ReliabilityCalculator.FindIntValue(count, keys, readings, 0, (int[]) null, (Reading[]) null, 783);
        ReliabilityCalculator.FindIntValue(count, keys, readings, 0, (int[]) null, (Reading[]) null, 787);
        // Under the flag, GetResistorFactor picks its row by familyCode for 1829 and by typeCode
        // for 1830, so the code that the style does not use is listed here. Style 2216 uses
        // neither code.
        if (style == 1829)
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 787));
        else
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 786));
        if (style != 1830)
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 787));
        if (style != 1829 && style != 1830)
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 784));
        else
          list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 935));
        // Under the GJB parts-count flag the temperature inputs and insulation class are always listed, because
        // that rate path does not use hot-spot temperature.
        list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 788));
        list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 5));
        list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 785));
        // Construction is listed for every style in this branch, because the flag-on rate stores
        // key 234 as 1.0.
        list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 789));
      }
      return list;
    }
    else
      return ReliabilityCalculator.CollectMappedIds(221, count, keys, 783);
  }

  /// <summary>
  /// Without the hybrid flag it runs three checks and stops at the first failure: style 1830's
  /// class limit, then ambient not above operating, then the hot spot not above the class's rated
  /// temperature. With the hybrid flag only style 2216 is rejected, and every other style passes
  /// unchecked.
  /// </summary>
  private static int CheckInsulationTemperature(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
  {
    double ratedTemperature = 0.0;
    int style = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 783);
    ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 784);
    int insulationClass = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 788);
    if (ReliabilityCalculator.GetFlagAsInt() != 1)
    {
      // Style 1830 accepts classes only up to 1835, the same five classes that its base-rate
      // switch in ComputeFailureRate maps.
      if (style == 1830 && (insulationClass == 1836 || insulationClass == 1837))
      {
        message = "Insulation class H or C not valid.";
        return ReliabilityCalculator.ErrorCode;
      }
      else
      {
        // Classes map to rated limits from 90 to 200 degrees, and style 2216 ignores the class and
        // uses 190. A non-2216 part with an unmatched class keeps a limit of 0.0, so any positive
        // hot spot fails below.
        if (style != 2216)
        {
          if (insulationClass == 1831)
            ratedTemperature = 90.0;
          else if (insulationClass == 1832)
            ratedTemperature = 105.0;
          else if (insulationClass == 1833)
            ratedTemperature = 120.0;
          else if (insulationClass == 1834)
            ratedTemperature = 130.0;
          else if (insulationClass == 1835)
            ratedTemperature = 155.0;
          else if (insulationClass == 1836)
            ratedTemperature = 180.0;
          else if (insulationClass == 1837)
            ratedTemperature = 200.0;
        }
        else
          ratedTemperature = 190.0;
        double ambient = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 5);
        double operating = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 785);
        // Equal temperatures pass and give a hot spot equal to ambient.
        if (ambient > operating)
        {
          message = "The ambient temperature must be less than or equal to the operating temperature.";
          return ReliabilityCalculator.ErrorCode;
        }
        else
        {
          // Uses the same formula as ComputeFailureRate's hot spot, so the value checked here is
          // the value that gets rated. Example: class 1831 (limit 90) with ambient 40 and
          // operating 90 gives 95, which fails, and the message reports 95 and 90.
          double hotSpot = ambient + 1.1 * (operating - ambient);
          if (hotSpot > ratedTemperature)
          {
            message = "The hotspot temperature " + hotSpot + " is greater than the rated temperature " + ratedTemperature + " for this insulation class.";
            return ReliabilityCalculator.ErrorCode;
          }
        }
      }
    }
    else if (style == 2216)
    {
      message = "Inductor chip style is not allowed as the child of a hybrid.";
      return ReliabilityCalculator.ErrorCode;
    }
    return ReliabilityCalculator.SuccessCode;
  }

  /// <summary>
  /// Picks one of nine rows of a 19-column per-environment table by style and by family or type
  /// code, with the column from MapCodeToIndex(environment). Rows are not in code order. Style 1829
  /// maps families 1840, 1841, 1842 and 1843 to rows 1, 2, 0 and 3, and style 1830 maps types 1844,
  /// 1845, 1846 and 1847 to rows 4, 6, 7 and 5. Style 2216 uses row 8, and unmatched codes break
  /// out to 0.0.
  /// </summary>
  private static double GetResistorFactor(int environment, int style, int familyCode, int typeCode, int construction)
  {
    double[,] numArray = new double[9, 19]{
      {
        0.108,
        0.151,
        0.215,
        0.645,
        1.075,
        1.72,
        1.075,
        0.753,
        0.301,
        0.968,
        2.043,
        1.613,
        2.258,
        1.29,
        1.72,
        2.15,
        0.108,
        4.3,
        1.245
      },
      {
        0.022,
        0.03,
        0.043,
        0.129,
        0.215,
        0.344,
        0.215,
        0.151,
        0.06,
        0.194,
        0.409,
        0.323,
        0.452,
        0.258,
        0.344,
        0.43,
        0.022,
        0.86,
        0.249
      },
      {
        0.043,
        0.06,
        0.086,
        0.258,
        0.43,
        0.688,
        0.43,
        0.301,
        0.12,
        0.387,
        0.817,
        0.645,
        0.903,
        0.516,
        0.688,
        0.86,
        0.043,
        1.72,
        0.498
      },
      {
        0.172,
        0.241,
        0.344,
        1.032,
        1.72,
        2.752,
        1.72,
        1.204,
        0.482,
        1.548,
        3.268,
        2.58,
        3.612,
        2.064,
        2.752,
        3.44,
        0.172,
        6.88,
        2.424
      },
      {
        0.003,
        0.004,
        0.006,
        0.019,
        0.031,
        0.05,
        0.031,
        0.022,
        0.009,
        0.025,
        0.053,
        0.047,
        0.062,
        0.037,
        0.05,
        0.059,
        0.003,
        0.124,
        0.0465
      },
      {
        0.006,
        0.009,
        0.012,
        0.037,
        0.062,
        0.099,
        0.062,
        0.043,
        0.017,
        0.05,
        0.105,
        0.093,
        0.124,
        0.074,
        0.099,
        0.118,
        0.006,
        0.248,
        0.093
      },
      {
        0.009,
        0.013,
        0.018,
        0.054,
        0.09,
        0.144,
        0.09,
        0.063,
        0.025,
        0.072,
        0.153,
        0.135,
        0.18,
        0.108,
        0.144,
        0.171,
        0.009,
        0.36,
        0.135
      },
      {
        0.027,
        0.038,
        0.054,
        0.163,
        0.272,
        0.435,
        0.272,
        0.19,
        0.076,
        0.218,
        0.462,
        0.408,
        0.544,
        0.326,
        0.435,
        0.517,
        0.027,
        1.088,
        0.408
      },
      {
        0.003,
        0.004,
        0.006,
        0.019,
        0.018,
        0.032,
        0.021,
        0.022,
        0.009,
        0.026,
        0.058,
        0.048,
        0.067,
        0.035,
        0.045,
        0.051,
        0.003,
        0.128,
        0.048
      }
    };
    switch (style)
    {
      case 1829:
        switch (familyCode)
        {
          case 1840:
            return numArray[1, ReliabilityCalculator.MapCodeToIndex(environment)];
          case 1841:
            return numArray[2, ReliabilityCalculator.MapCodeToIndex(environment)];
          case 1842:
            return numArray[0, ReliabilityCalculator.MapCodeToIndex(environment)];
          case 1843:
            return numArray[3, ReliabilityCalculator.MapCodeToIndex(environment)];
        }
        break;
      case 1830:
        switch (typeCode)
        {
          case 1844:
            return numArray[4, ReliabilityCalculator.MapCodeToIndex(environment)];
          case 1845:
            return numArray[6, ReliabilityCalculator.MapCodeToIndex(environment)];
          case 1846:
            return numArray[7, ReliabilityCalculator.MapCodeToIndex(environment)];
          case 1847:
            return numArray[5, ReliabilityCalculator.MapCodeToIndex(environment)];
        }
        break;
      case 2216:
        return numArray[8, ReliabilityCalculator.MapCodeToIndex(environment)];
    }
    return 0.0;
  }

  /// <summary>
  /// Rates a part from type code 826, size 827 and rated voltage 367. The base is 0.26 for type
  /// 1941 or 0.45 for 1942, else 0.0. The scaled base is multiplied by an environment table factor,
  /// a size step and a voltage power law, stored under keys 231, 250 and 251.
  /// </summary>
  private static int ComputeCapacitorFailureRate(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues)
  {
    double baseRate = 0.0;
    int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
    int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
    int typeCode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 826);
    double size = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 827);
    double ratedVoltage = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 367);
    switch (typeCode)
    {
      case 1941:
        baseRate = 0.26;
        break;
      case 1942:
        baseRate = 0.45;
        break;
    }
    double scaledRate = baseRate * ReliabilityCalculator.ScaleFactor;
    double voltageFactor = ReliabilityCalculator.GetVoltageFactor(environment);
    double sizeFactor = ReliabilityCalculator.GetSizeFactor(size);
    double powerFactor = ReliabilityCalculator.GetPowerExponentFactor(ratedVoltage);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, scaledRate);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, voltageFactor);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 250, sizeFactor);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 251, powerFactor);
    // Example: type 1942, size 50 (factor 0.72) and rated voltage 10 (factor about 2.44) give
    // about 0.79 × ScaleFactor × environment factor × quantity.
    failureRate = scaledRate * voltageFactor * sizeFactor * powerFactor * (double) quantity;
    // Mode 1 still stores every factor but reports a zero rate. Each rate method after this one
    // follows the same rule.
    if (mode == 1)
      failureRate = 0.0;
    return ReliabilityCalculator.SuccessCode;
  }

  /// <summary>
  /// Values153 is indexed by environment alone, so this factor ignores the part's other inputs.
  /// </summary>
  private static double GetVoltageFactor(int environment)
  {
    return ReliabilityCalculator.Values153[ReliabilityCalculator.MapCodeToIndex(environment)];
  }

  /// <summary>
  /// Below 10 gives 0.1, 10 to 80 inclusive gives 0.72, and above 80 gives 1.0. A NaN size fails
  /// both tests and gets 1.0.
  /// </summary>
  private static double GetSizeFactor(double size)
  {
    if (size < 10.0)
      return 0.1;
    if (size >= 10.0 && size <= 80.0)
      return 0.72;
    return 1.0;
  }

  /// <summary>
  /// Values up to 5 give 1.0. Above that the factor is 0.125 × value^1.29, floored at 1.0. The
  /// floor acts only just above 5: 5^1.29 is about 7.97, which gives about 0.997, and from about
  /// 5.013 upward the result exceeds 1. Example: 10 gives about 2.44, and 37.5, the highest rated
  /// voltage CheckRatedVoltage accepts, gives about 13.4.
  /// </summary>
  private static double GetPowerExponentFactor(double value)
  {
    if (value <= 5.0)
      return 1.0;
    double num = 0.125 * Math.Pow(value, 1.29);
    if (num < 1.0)
      num = 1.0;
    return num;
  }

  /// <summary>
  /// Returns a new empty list on each call, so no attribute positions are listed for this part.
  /// </summary>
  private static List<int> CreateEmptyPartList(int count, int[] keys, Reading[] readings)
  {
    return new List<int>();
  }

  /// <summary>
  /// Under the hybrid flag it returns ErrorCode after ValidateHybridChild fills in message,
  /// whatever that call finds. Otherwise only key 367 is checked, and exactly 37.5 passes.
  /// </summary>
  private static int CheckRatedVoltage(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
  {
    if (ReliabilityCalculator.GetFlagAsInt() == 1)
    {
      ReliabilityCalculator.ValidateHybridChild(partType, ref message);
      return ReliabilityCalculator.ErrorCode;
    }
    else if (ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 367) > 37.5)
    {
      message = "The Rated Voltage (V) must be <= 37.5 .";
      return ReliabilityCalculator.ErrorCode;
    }
    else
      return ReliabilityCalculator.SuccessCode;
  }

  /// <summary>
  /// The base rate comes from type code 917. Each type has a constant, except 2158, whose base is
  /// linear in rating 918: rating 10 gives 53 × 10 − 450 = 80. Unmatched types keep 0.0. The rate
  /// is the scaled base × environment table factor × power-rating factor × quantity.
  /// </summary>
  private static int ComputeConstantRate(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues)
  {
    double baseRate = 0.0;
    int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
    int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
    int typeCode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 917);
    double rating = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 918);
    int powerRating = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 798);
    switch (typeCode)
    {
      case 2155:
        baseRate = 25.6;
        break;
      case 2156:
        baseRate = 104.0;
        break;
      case 2157:
        baseRate = 148.0;
        break;
      case 2158:
        baseRate = 53.0 * rating - 450.0;
        break;
      case 2159:
        baseRate = 550.0;
        break;
      case 2160:
        baseRate = 750.0;
        break;
      case 2161:
        baseRate = 90.0;
        break;
    }
    double scaledRate = baseRate * ReliabilityCalculator.ScaleFactor;
    // GetQualityFactor is indexed by the environment code through Values154, not by a quality
    // input.
    double qualityFactor = ReliabilityCalculator.GetQualityFactor(environment);
    double powerFactor = ReliabilityCalculator.GetPowerRatingFactor(powerRating);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, scaledRate);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, qualityFactor);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 244, powerFactor);
    failureRate = scaledRate * qualityFactor * powerFactor * (double) quantity;
    if (mode == 1)
      failureRate = 0.0;
    return ReliabilityCalculator.SuccessCode;
  }

  private static double GetQualityFactor(int environment)
  {
    return ReliabilityCalculator.Values154[ReliabilityCalculator.MapCodeToIndex(environment)];
  }

  /// <summary>
  /// Codes 1864, 1865 and 1866 give 1.0, 2.5 and 5.0. Any other code gives 0.0 and zeroes the rate.
  /// </summary>
  private static double GetPowerRatingFactor(int powerRating)
  {
    switch (powerRating)
    {
      case 1864:
        return 1.0;
      case 1865:
        return 2.5;
      case 1866:
        return 5.0;
      default:
        return 0.0;
    }
  }

  /// <summary>
  /// Lists the position of rating 918 for every type except 2158, the only type whose base rate
  /// ComputeConstantRate derives from 918. The type is read with zero and null parent arguments.
  /// </summary>
  private static List<int> BuildResistorAttributeList(int count, int[] keys, Reading[] readings)
  {
    List<int> list = new List<int>();
    int typeCode = ReliabilityCalculator.FindIntValue(count, keys, readings, 0, (int[]) null, (Reading[]) null, 917);
    if (typeCode != 2158)
      list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 918));
    return list;
  }

  /// <summary>
  /// Uses the same hybrid rule as CheckRatedVoltage, without any input check: ErrorCode under the
  /// hybrid flag, SuccessCode otherwise.
  /// </summary>
  private static int CheckPartValid(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
  {
    if (ReliabilityCalculator.GetFlagAsInt() == 1)
    {
      ReliabilityCalculator.ValidateHybridChild(partType, ref message);
      return ReliabilityCalculator.ErrorCode;
    }
    else
      return ReliabilityCalculator.SuccessCode;
  }

  /// <summary>
  /// The base is 0.06 for type 1935 or 0.5 for 1936, else 0.0. The scaled base is multiplied by an
  /// environment table factor (key 231) and a quality factor (key 228). Example: type 1936 with
  /// quality 1783 gives 0.5 × 4.5 = 2.25 × ScaleFactor × environment factor × quantity.
  /// </summary>
  private static int ComputeCeramicRate(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues)
  {
    double baseRate = 0.0;
    int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
    int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
    int typeCode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 820);
    int quality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 923);
    switch (typeCode)
    {
      case 1935:
        baseRate = 0.06;
        break;
      case 1936:
        baseRate = 0.5;
        break;
    }
    double scaledRate = baseRate * ReliabilityCalculator.ScaleFactor;
    // GetFrequencyFactor is indexed by the environment code through Values155.
    double environmentFactor = ReliabilityCalculator.GetFrequencyFactor(environment);
    double qualityFactor = ReliabilityCalculator.GetEnvironmentRatingFactor(quality);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, scaledRate);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, environmentFactor);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, qualityFactor);
    failureRate = scaledRate * environmentFactor * qualityFactor * (double) quantity;
    if (mode == 1)
      failureRate = 0.0;
    return ReliabilityCalculator.SuccessCode;
  }

  private static double GetFrequencyFactor(int environment)
  {
    return ReliabilityCalculator.Values155[ReliabilityCalculator.MapCodeToIndex(environment)];
  }

  /// <summary>
  /// Accepts quality codes 1773, 1781, 1782 and 1783. Any other code gives 0.0, including 1776 and
  /// 1777, which GetPiFactor accepts.
  /// </summary>
  private static double GetEnvironmentRatingFactor(int quality)
  {
    switch (quality)
    {
      case 1773:
        return 0.35;
      case 1781:
        return 0.65;
      case 1782:
        return 1.0;
      case 1783:
        return 4.5;
      default:
        return 0.0;
    }
  }

  private static List<int> CreateEmptyAttributeList(int count, int[] keys, Reading[] readings)
  {
    return new List<int>();
  }

  /// <summary>
  /// Uses the same hybrid rule as CheckPartValid: ErrorCode with the message from
  /// ValidateHybridChild under the hybrid flag, SuccessCode otherwise.
  /// </summary>
  private static int CheckPartPresence(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
  {
    if (ReliabilityCalculator.GetFlagAsInt() == 1)
    {
      ReliabilityCalculator.ValidateHybridChild(partType, ref message);
      return ReliabilityCalculator.ErrorCode;
    }
    else
      return ReliabilityCalculator.SuccessCode;
  }

  /// <summary>
  /// Device type 892 selects the base: 2095 is fixed at 32.4, and other types read a 2D table by
  /// frequency 852 and output power 891. The scaled base is multiplied by environment, quality,
  /// device and size-curve factors and by the quantity.
  /// </summary>
  private static int ComputeMicrowaveRate(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues)
  {
    double baseRate = 0.0;
    int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
    int quality = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 895);
    int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
    int deviceType = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 892);
    double outputPower = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 891);
    double frequency = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 852);
    double size = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 827);
    // LookupTable2D receives 10 with Values94, 9 with Values95, and the grid Matrices93.
    // CheckFrequencyAndPower limits power to 6.0 and frequency to 110.0 for exactly these non-2095
    // types.
    if (deviceType == 2095)
      baseRate = 32.4;
    else
      baseRate = ReliabilityCalculator.LookupTable2D(10, ref ReliabilityCalculator.Values94, 9, ref ReliabilityCalculator.Values95, ReliabilityCalculator.Matrices93, frequency, outputPower);
    double scaledRate = baseRate * ReliabilityCalculator.ScaleFactor;
    double environmentFactor = ReliabilityCalculator.GetCaseFactor(environment);
    double qualityFactor = ReliabilityCalculator.GetPiFactor(quality);
    double deviceFactor = ReliabilityCalculator.GetDeviceFactor(deviceType);
    // Size 827 enters the rate only through this factor.
    double powerFactor = ReliabilityCalculator.GetPowerCurveFactor(size);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, scaledRate);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, qualityFactor);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, environmentFactor);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 234, deviceFactor);
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 250, powerFactor);
    failureRate = scaledRate * environmentFactor * qualityFactor * powerFactor * deviceFactor * (double) quantity;
    // Under the GJB parts-count flag the rate is replaced by an environment and device table times the quality
    // factor. The other factors are reported as 1.0.
    if (StartupManager.GetCurrentProject().ReportShowFooter)
    {
      scaledRate = ReliabilityCalculator.GetBaseRateTable(environment, deviceType) * ReliabilityCalculator.ScaleFactor;
      qualityFactor = ReliabilityCalculator.GetPiFactor(quality);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, scaledRate);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 228, qualityFactor);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 231, 1.0);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 234, 1.0);
      ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 250, 1.0);
      failureRate = scaledRate * qualityFactor * (double) quantity;
    }
    // Placed after the flag branch, so mode 1 gives a zero rate on both paths while the stored
    // factors remain.
    if (mode == 1)
      failureRate = 0.0;
    return ReliabilityCalculator.SuccessCode;
  }

  /// <summary>
  /// Values156 is indexed by the environment code alone.
  /// </summary>
  private static double GetCaseFactor(int environment)
  {
    return ReliabilityCalculator.Values156[ReliabilityCalculator.MapCodeToIndex(environment)];
  }

  /// <summary>
  /// Quality codes 1776, 1777, 1780 and 1783 give 0.3, 0.5, 1.0 and 4.0, and other codes give 0.0.
  /// Both the flag-off product and the flag-on table rate in ComputeMicrowaveRate use this factor.
  /// </summary>
  private static double GetPiFactor(int quality)
  {
    switch (quality)
    {
      case 1776:
        return 0.3;
      case 1777:
        return 0.5;
      case 1780:
        return 1.0;
      case 1783:
        return 4.0;
      default:
        return 0.0;
    }
  }

  /// <summary>
  /// Types 2095 and 2096 leave the rate unchanged, 2097 multiplies it by 5.4, and any other type
  /// zeroes it.
  /// </summary>
  private static double GetDeviceFactor(int deviceType)
  {
    switch (deviceType)
    {
      case 2095:
        return 1.0;
      case 2096:
        return 1.0;
      case 2097:
        return 5.4;
      default:
        return 0.0;
    }
  }

  /// <summary>
  /// Builds a one-entry value array holding 0.0 with a table count of 1. It then looks up value /
  /// 100 against AuxiliaryCurves, with 0.0 as the first coordinate. Example: size 250 is looked up
  /// at 2.5.
  /// </summary>
  private static double GetPowerCurveFactor(double value)
  {
    double[] values = new double[1]{ 0.0 };
    int tableCount = 1;
    return ReliabilityCalculator.LookupStructValue(tableCount, values, ReliabilityCalculator.Indices16, ReliabilityCalculator.AuxiliaryCurves, 0.0, value / 100.0);
  }

  private static List<int> BuildMicrowaveAttributeList(int count, int[] keys, Reading[] readings)
  {
    List<int> list = new List<int>();
    // Without the GJB parts-count flag, power and frequency are listed only for type 2095, whose fixed base rate
    // ignores them.
    if (!StartupManager.GetCurrentProject().ReportShowFooter)
    {
      // The device type is read with zero and null parent arguments, so only this part's own
      // readings count.
      if (ReliabilityCalculator.FindIntValue(count, keys, readings, 0, (int[]) null, (Reading[]) null, 892) == 2095)
      {
        list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 891));
        list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 852));
      }
    }
    else
    {
      // Power, frequency and size are all listed under the flag, because that table rate reads
      // only environment, device type and quality.
      list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 891));
      list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 852));
      list.Add(ReliabilityCalculator.IndexOfValue(count, keys, 827));
    }
    return list;
  }

  /// <summary>
  /// Under the hybrid flag it returns ErrorCode after ValidateHybridChild sets message. Otherwise
  /// non-2095 types must keep output power at most 6.0 and frequency at most 110.0. Power is tested
  /// first, so when both are out of range only the power message is returned. Type 2095 passes
  /// unchecked, since its base rate is fixed.
  /// </summary>
  private static int CheckFrequencyAndPower(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, ref string message)
  {
    double outputPower = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 891);
    double frequency = ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 852);
    ReliabilityCalculator.FindDoubleValue(count, keys, readings, parentCount, parentKeys, parentReadings, 827);
    if (ReliabilityCalculator.GetFlagAsInt() != 1)
    {
      int deviceType = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 892);
      if (deviceType != 2095)
      {
        if (outputPower > 6.0)
        {
          message = "Max Output Power (MW) is outside valid range of 0.0 to 6.0 .";
          return ReliabilityCalculator.ErrorCode;
        }
        if (frequency > 110.0)
        {
          message = "Frequency (GHz) is outside valid range of 0.0 to 110.0 .";
          return ReliabilityCalculator.ErrorCode;
        }
      }
      return ReliabilityCalculator.SuccessCode;
    }
    else
    {
      ReliabilityCalculator.ValidateHybridChild(partType, ref message);
      return ReliabilityCalculator.ErrorCode;
    }
  }

  /// <summary>
  /// Three rows of per-environment rates serve device types 2095, 2096 and 2097, with the column
  /// from MapCodeToIndex(environment). Any other type returns 0.0 without indexing.
  /// ComputeMicrowaveRate multiplies the result only by ScaleFactor, the quality factor and the
  /// quantity.
  /// </summary>
  private static double GetBaseRateTable(int environment, int deviceType)
  {
    double[,] numArray = new double[3, 19]{
      {
        32.4,
        42.1,
        64.8,
        162.0,
        178.2,
        324.0,
        291.6,
        259.2,
        129.6,
        307.8,
        583.2,
        518.4,
        712.8,
        259.2,
        372.6,
        1296.0,
        32.4,
        4309.2,
        2106.0
      },
      {
        153.0,
        198.5,
        305.0,
        764.0,
        840.0,
        1527.0,
        1374.0,
        1222.0,
        611.0,
        1451.0,
        2749.0,
        2443.0,
        3360.0,
        1222.0,
        1756.0,
        6109.0,
        153.0,
        20311.0,
        9926.5
      },
      {
        323.0,
        420.3,
        647.0,
        1616.0,
        1778.0,
        3233.0,
        2910.0,
        2586.0,
        1293.0,
        3071.0,
        5819.0,
        5173.0,
        7113.0,
        2586.0,
        3718.0,
        12932.0,
        323.0,
        42999.0,
        21014.4
      }
    };
    switch (deviceType)
    {
      case 2095:
        return numArray[0, ReliabilityCalculator.MapCodeToIndex(environment)];
      case 2096:
        return numArray[1, ReliabilityCalculator.MapCodeToIndex(environment)];
      case 2097:
        return numArray[2, ReliabilityCalculator.MapCodeToIndex(environment)];
      default:
        return 0.0;
    }
  }

  /// <summary>
  /// Rates a part from type code 911 and the environment through LookupTableValue, then scales the
  /// value. No other factor is applied or stored, so key 227 alone holds the breakdown. Example:
  /// quantity 3 gives three times the scaled table value, and mode 1 still stores that value but
  /// reports 0.0.
  /// </summary>
  private static int ComputeSimpleRate(int mode, int partType, int count, int[] keys, Reading[] readings, int parentCount, int[] parentKeys, Reading[] parentReadings, int resultCount, int[] resultKeys, ref double failureRate, double[] resultValues)
  {
    int typeCode = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 911);
    int quantity = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 0);
    int environment = ReliabilityCalculator.FindIntValue(count, keys, readings, parentCount, parentKeys, parentReadings, 763);
    double scaledRate = ReliabilityCalculator.LookupTableValue(typeCode, environment) * ReliabilityCalculator.ScaleFactor;
    ReliabilityCalculator.SetValueForKey(resultCount, resultKeys, resultValues, 227, scaledRate);
    failureRate = scaledRate * (double) quantity;
    if (mode == 1)
      failureRate = 0.0;
    return ReliabilityCalculator.SuccessCode;
  }
}
