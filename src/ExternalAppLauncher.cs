/*
 * Connects the workbench to a separately deployed assembly whose path comes from application
 * settings, loading it once by reflection and caching it in a static field. Each public entry
 * point except IsAssemblyLoaded first checks the license level and gives up when it is None. It
 * then makes sure the assembly is loaded, creates a fresh ExternalApp.FailureModelData instance
 * and calls that object's members by name. The bitmap and tooltip helpers pass through what that
 * object supplies and swallow any failure. LaunchExternalApp sends a rule group's category and the
 * model's rate labels to the external application, then copies the returned reference, model type
 * and named parameters back into the group.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ReliabilityWorkbench.Properties;

/// <summary>
/// All members are static, so the cached assembly in ExternalAssembly is shared by every caller in
/// the process.
/// </summary>
internal class ExternalAppLauncher
{
    /// <summary>
    /// Holds the loaded assembly, or null until a load succeeds. The field is public and writable,
    /// and LoadExternalAssembly treats any non-null value as loaded without reloading it.
    /// </summary>
    public static Assembly ExternalAssembly;

    /// <summary>
    /// Returns true when the assembly is available. The license check runs before the cache check,
    /// so even an already loaded assembly yields false while the license level is None. A failed
    /// load is not remembered: the field stays null, and the next call tries Assembly.LoadFrom
    /// again and shows the dialog again if showErrors is true.
    /// </summary>
    public static bool LoadExternalAssembly(bool showErrors)
    {
        if (ModuleLicense.GetLicenseLevel15() == ModuleLicense.LicenseLevel.None)
        {
            return false;
        }
        // A cached assembly counts as success without checking whether the settings path has
        // changed since it was loaded.
        if (ExternalAssembly != null)
        {
            return true;
        }
        try
        {
            string externalAppAssembly = Settings.Default.ExternalAppAssembly;
            // Assembly.LoadFrom treats the setting as a file path. A null path, a missing file or
            // a bad image throws and ends up in the catch below.
            ExternalAssembly = Assembly.LoadFrom(externalAppAssembly);
        }
        catch (Exception exception)
        {
            // With showErrors false the failure is silent, which is how the bitmap and tooltip
            // helpers call this method. LaunchExternalApp passes true.
            if (showErrors)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error loading assembly"), exception, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The field was already null on entry, because a cached value returns earlier. Keeping
            // it null makes the check below report false.
            ExternalAssembly = null;
        }
        if (ExternalAssembly != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reports only whether the field is set. Unlike the other entry points it does not check the
    /// license and never attempts a load.
    /// </summary>
    public static bool IsAssemblyLoaded()
    {
        if (ExternalAssembly == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns null when unlicensed, when the assembly cannot be loaded, or when any step of the
    /// reflective call throws, so callers must treat null as having no image.
    /// </summary>
    public static Bitmap GetFailureModelBitmap()
    {
        if (ModuleLicense.GetLicenseLevel15() == ModuleLicense.LicenseLevel.None)
        {
            return null;
        }
        // Passing false keeps a load failure silent; the caller sees only the null result.
        if (!ExternalAppLauncher.LoadExternalAssembly(false))
        {
            return null;
        }
        try
        {
            // GetType returns null if the type name is absent, and Activator.CreateInstance then
            // throws ArgumentNullException, which the catch turns into a null result. A new
            // instance is created on every call, so nothing is kept between calls.
            Type type = ExternalAssembly.GetType("ExternalApp.FailureModelData");
            object obj = Activator.CreateInstance(type);
            // The cast throws InvalidCastException if GetBitmap returns something other than a
            // Bitmap. A null return passes through as null.
            Bitmap bitmap = (Bitmap)(type.InvokeMember("GetBitmap", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, obj, null));
            return bitmap;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Separates two empty outcomes: null when unlicensed, and an empty string when the assembly
    /// will not load or the reflective call fails. For example, a licensed install with a bad
    /// assembly path yields "" rather than null.
    /// </summary>
    public static string GetFailureModelTooltip()
    {
        if (ModuleLicense.GetLicenseLevel15() == ModuleLicense.LicenseLevel.None)
        {
            return null;
        }
        if (!ExternalAppLauncher.LoadExternalAssembly(false))
        {
            return "";
        }
        try
        {
            Type type = ExternalAssembly.GetType("ExternalApp.FailureModelData");
            object obj = Activator.CreateInstance(type);
            // The string cast lets a null return through unchanged, so null can also come from the
            // external object itself.
            string tooltip = (string)(type.InvokeMember("GetTooltip", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, obj, null));
            return tooltip;
        }
        catch (Exception)
        {
            return "";
        }
    }

    /// <summary>
    /// Returns false without touching the group when unlicensed, when loading fails (with an error
    /// dialog), or when the external LaunchApp call returns false. Once LaunchApp succeeds, the
    /// group is updated in place field by field. If an exception occurs partway through, a dialog
    /// appears and the method returns false, but assignments already made stay in the group.
    /// </summary>
    public static bool LaunchExternalApp(FaultTreeModel model, RuleGroup group)
    {
        TableDefinition.ParameterKey parameterKey;
        ReliabilityModel.ModelType modelType;
        if (ModuleLicense.GetLicenseLevel15() == ModuleLicense.LicenseLevel.None)
        {
            return false;
        }
        // Passing true shows the load error to the user before false is returned.
        if (!ExternalAppLauncher.LoadExternalAssembly(true))
        {
            return false;
        }
        try
        {
            Type type = ExternalAssembly.GetType("ExternalApp.FailureModelData");
            // Every later call in this method goes to this one instance, so the reference, model
            // type and parameters read back come from the same object that LaunchApp was called
            // on.
            object activator = Activator.CreateInstance(type);
            // When model.SnapToGuides is true, the model's own settings are ignored and fixed
            // defaults are sent: per-hour rates and hours. Only when it is false are
            // model.RateUnit and model.RateMode used.
            AnalysisState.RateUnit rateUnit = AnalysisState.RateUnit.PerHour;
            if (!model.SnapToGuides)
            {
                rateUnit = model.RateUnit;
            }
            string rateUnitLabel = AnalysisState.RateUnitLabel(rateUnit);
            AnalysisState.RateMode rateMode = AnalysisState.RateMode.Hours;
            if (!model.SnapToGuides)
            {
                rateMode = model.RateMode;
            }
            // The mode goes through TimeUnitLabel, not RateUnitLabel. Both labels reach the
            // external app as text, not as enum values.
            string rateModeLabel = AnalysisState.TimeUnitLabel(rateMode);
            // LaunchApp receives the current category first, then the two labels. Its result is
            // unboxed as bool, so a non-bool return throws and reaches the catch. A false result
            // leaves all group data unchanged.
            if (!(bool)(type.InvokeMember("LaunchApp", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, activator, new object[] { group.Category, rateUnitLabel, rateModeLabel })))
            {
                return false;
            }
            // The category is overwritten with the reference the external app reports before any
            // other field is set, so it changes even if a later step throws.
            group.Category = (string)(type.InvokeMember("GetReference", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, activator, null));
            // Calling Trim on a null return throws NullReferenceException, which the outer catch
            // reports.
            string modelTypeName = (string)(type.InvokeMember("GetModelType", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, activator, null));
            modelTypeName = modelTypeName.Trim();
            // Compares the trimmed name case-insensitively with every model type label, by index.
            // The loop does not stop at a match, so if several labels compare equal the last index
            // wins. With no match, group.Settings.Kind is left as it was. For example, a returned
            // " abc " is compared as "abc" and equals a label "ABC".
            int index = 0;
            while (index < ReliabilityModel.GetModelTypeCount())
            {
                modelType = (ReliabilityModel.ModelType)index;
                if (ValueConverter.CompareIgnoreCase(ReliabilityModel.GetModelTypeLabel(modelType), modelTypeName) == 0)
                {
                    group.Settings.Kind = modelType;
                }
                index++;
            }
            // The count is unboxed as int. A zero or negative count skips the loop, so only
            // Category and possibly Kind change.
            int parameterCount = (int)(type.InvokeMember("GetNoParameters", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, activator, null));
            // Each column position of this table is cast to a ParameterKey below, so the table's
            // column order must line up with the enum values.
            TableDefinition table = ProjectDataManager.FindTableByKind(TableDefinition.TableKind.FailureModelParameters);
            int parameterIndex = 0;
            while (parameterIndex < parameterCount)
            {
                // Parameters are fetched by position, from 0 to parameterCount-1, and each id is
                // trimmed before it is compared with the column names.
                string parameterId = (string)(type.InvokeMember("GetParameterId", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, activator, new object[] { parameterIndex }));
                parameterId = parameterId.Trim();
                // The value stays boxed, and each branch below unboxes it to the exact type it
                // expects. For example, a boxed int sent for a double field throws
                // InvalidCastException and stops the rest of the import.
                object value = type.InvokeMember("GetParameterValue", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, activator, new object[] { parameterIndex });
                int keyIndex = 0;
                // Scans every column without stopping at a match. An id that equals two column
                // names, ignoring case, is applied twice. An id that matches no column is silently
                // ignored.
                while (keyIndex < table.ColumnCount)
                {
                    if (ValueConverter.CompareIgnoreCase(parameterId, table.GetColumnName(keyIndex)) == 0)
                    {
                        // The column index itself is the key: if the id matches the name of column
                        // 3, the value is handled as (ParameterKey)3. Keys with no branch below
                        // are skipped.
                        parameterKey = (TableDefinition.ParameterKey)keyIndex;
                        if (parameterKey == TableDefinition.ParameterKey.ShapeParameter)
                        {
                            group.Settings.ShapeParameter = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.SequenceEnd)
                        {
                            // Integer settings such as this one need a boxed int exactly; a boxed
                            // double or long here throws.
                            group.Settings.SequenceEnd = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.SequenceStart)
                        {
                            group.Settings.SequenceStart = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.ScaleParameter)
                        {
                            group.Settings.ScaleParameter = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.ScaleDistribution)
                        {
                            // Distribution settings arrive as integers and are unboxed to int
                            // before the enum cast. The cast does not check the int against the
                            // defined DistributionType members.
                            group.Settings.ScaleDistribution = (ReliabilityModel.DistributionType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.ScaleDeviation)
                        {
                            group.Settings.ScaleDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.WeightFactor)
                        {
                            group.Settings.WeightFactor = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.WeightFactorDistribution)
                        {
                            group.Settings.WeightFactorDistribution = (ReliabilityModel.DistributionType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.WeightFactorDeviation)
                        {
                            group.Settings.WeightFactorDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.FailureRate)
                        {
                            group.Settings.FailureRate = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.FailureRateDistribution)
                        {
                            group.Settings.FailureRateDistribution = (ReliabilityModel.DistributionType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.FailureRateDeviation)
                        {
                            group.Settings.FailureRateDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.ShapeDeviation)
                        {
                            group.Settings.ShapeDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Tag)
                        {
                            // Tag is stored on the group itself rather than in Settings, and it is
                            // trimmed after assignment. A null value makes Trim throw.
                            group.Tag = (string)value;
                            group.Tag = group.Tag.Trim();
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Tau)
                        {
                            group.Settings.Tau = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.MissionTime)
                        {
                            group.Settings.MissionTime = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.MaxValue)
                        {
                            group.Settings.MaxValue = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.MinValue)
                        {
                            group.Settings.MinValue = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.ParallelCount)
                        {
                            group.Settings.ParallelCount = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Mttf)
                        {
                            group.Settings.Mttf = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.MttfDistribution)
                        {
                            group.Settings.MttfDistribution = (ReliabilityModel.DistributionType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.MttfDeviation)
                        {
                            group.Settings.MttfDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Mttr)
                        {
                            group.Settings.Mttr = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.MttrDistribution)
                        {
                            group.Settings.MttrDistribution = (ReliabilityModel.DistributionType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.MttrDeviation)
                        {
                            group.Settings.MttrDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.ComponentCount)
                        {
                            group.Settings.ComponentCount = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Stages)
                        {
                            group.Settings.Stages = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Groups)
                        {
                            group.Settings.Groups = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.ModelType)
                        {
                            // A ModelType parameter overrides the Kind chosen from GetModelType
                            // above, because this loop runs afterwards.
                            group.Settings.Kind = (ReliabilityModel.ModelType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Unconditional)
                        {
                            // IsUnconditional is a field of the group, not of Settings, and it
                            // needs a boxed bool.
                            group.IsUnconditional = (bool)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient0)
                        {
                            // Coefficient keys write to fixed positions 0 through 9 of the three
                            // Settings arrays. An array shorter than the index throws
                            // IndexOutOfRangeException, which ends the import.
                            group.Settings.Coefficients[0] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin0)
                        {
                            group.Settings.CoefficientMins[0] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax0)
                        {
                            group.Settings.CoefficientMaxes[0] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient1)
                        {
                            group.Settings.Coefficients[1] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin1)
                        {
                            group.Settings.CoefficientMins[1] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax1)
                        {
                            group.Settings.CoefficientMaxes[1] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient2)
                        {
                            group.Settings.Coefficients[2] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin2)
                        {
                            group.Settings.CoefficientMins[2] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax2)
                        {
                            group.Settings.CoefficientMaxes[2] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient3)
                        {
                            group.Settings.Coefficients[3] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin3)
                        {
                            group.Settings.CoefficientMins[3] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax3)
                        {
                            group.Settings.CoefficientMaxes[3] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient4)
                        {
                            group.Settings.Coefficients[4] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin4)
                        {
                            group.Settings.CoefficientMins[4] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax4)
                        {
                            group.Settings.CoefficientMaxes[4] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient5)
                        {
                            group.Settings.Coefficients[5] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin5)
                        {
                            group.Settings.CoefficientMins[5] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax5)
                        {
                            group.Settings.CoefficientMaxes[5] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient6)
                        {
                            group.Settings.Coefficients[6] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin6)
                        {
                            group.Settings.CoefficientMins[6] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax6)
                        {
                            group.Settings.CoefficientMaxes[6] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient7)
                        {
                            group.Settings.Coefficients[7] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin7)
                        {
                            group.Settings.CoefficientMins[7] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax7)
                        {
                            group.Settings.CoefficientMaxes[7] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient8)
                        {
                            group.Settings.Coefficients[8] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin8)
                        {
                            group.Settings.CoefficientMins[8] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax8)
                        {
                            group.Settings.CoefficientMaxes[8] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Coefficient9)
                        {
                            group.Settings.Coefficients[9] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMin9)
                        {
                            group.Settings.CoefficientMins[9] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.CoefficientMax9)
                        {
                            group.Settings.CoefficientMaxes[9] = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.RepairRate)
                        {
                            group.Settings.RepairRate = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.RepairRateDistribution)
                        {
                            group.Settings.RepairRateDistribution = (ReliabilityModel.DistributionType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.RepairRateDeviation)
                        {
                            group.Settings.RepairRateDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Duration)
                        {
                            group.Settings.Duration = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.ApproximationMethod)
                        {
                            // The approximation method also arrives as an int and is cast to
                            // AnalysisState.ApproximationMethod without a range check.
                            group.Settings.Approximation = (AnalysisState.ApproximationMethod)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Confidence)
                        {
                            group.Settings.Confidence = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.FaultTauFactor)
                        {
                            group.Settings.FaultTauFactor = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.FaultTau)
                        {
                            group.Settings.FaultTau = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.SpareCount)
                        {
                            group.Settings.SpareCount = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Cycles)
                        {
                            group.Settings.Cycles = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Sigma)
                        {
                            group.Settings.Sigma = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.SigmaDistribution)
                        {
                            group.Settings.SigmaDistribution = (ReliabilityModel.DistributionType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.SigmaDeviation)
                        {
                            group.Settings.SigmaDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.TestInterval)
                        {
                            group.Settings.TestInterval = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Phases)
                        {
                            group.Settings.Phases = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.SequenceMiddle)
                        {
                            group.Settings.SequenceMiddle = (int)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.Unavailability)
                        {
                            group.Settings.Unavailability = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.UnavailabilityDistribution)
                        {
                            group.Settings.UnavailabilityDistribution = (ReliabilityModel.DistributionType)((int)value);
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.UnavailabilityDeviation)
                        {
                            group.Settings.UnavailabilityDeviation = (double)value;
                        }
                        else if (parameterKey == TableDefinition.ParameterKey.StdDeviation)
                        {
                            group.Settings.StdDeviation = (double)value;
                        }
                    }
                    keyIndex++;
                }
                parameterIndex++;
            }
            // Reaching this point means every parameter was read and dispatched. Returning true
            // tells the caller that the group now holds the external app's values.
            return true;
        }
        catch (Exception exception)
        {
            // Catches every failure after loading, including missing types, null results and bad
            // unboxing casts. The dialog is shown and false is returned, but the group keeps any
            // values assigned before the failure, including the new Category.
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error launching App"), exception, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
    }
}
