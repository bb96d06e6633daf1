/*
 * Holds one risk rating made of enum-valued levels, a label, an active flag and numeric factors,
 * with a default threshold of 20. CopyFrom overwrites every field from another instance. Static
 * helpers give callers the member count of each nested enum and turn a member into display text
 * through Translator.Translate. For any value outside the listed members, each label helper
 * returns an empty string.
 */
using System;

internal class RiskAssessment
{
    public Priority PriorityLevel;

    public Severity SeverityLevel;

    public Likelihood LikelihoodLevel;

    public Containment ContainmentLevel;

    public Outlook Outlook1;

    public Outlook Outlook2;

    public Aggression Aggression1;

    public Aggression Aggression2;

    public Aggression Aggression3;

    public Aggression Aggression4;

    public Aggression Aggression5;

    public Aggression Aggression6;

    public string Label;

    public bool IsActive;

    public double Factor1;

    public double Threshold;

    public double Factor3;

    public double Factor4;

    public double Factor5;

    public double Factor6;

    public double Factor7;

    public double Factor8;

    /// <summary>
    /// A new instance has an empty label, is active and has a threshold of 20; every enum field
    /// takes its first member (for example Priority.Low or Containment.Hermetic) and every factor
    /// is 0.
    /// </summary>
    public RiskAssessment()
    {
        Label = "";
        IsActive = true;
        Threshold = 20d;
    }

    /// <summary>
    /// Copies all 22 fields one by one, and their order does not matter because no field is derived
    /// from another; a null argument throws NullReferenceException on the first read, leaving this
    /// instance unchanged.
    /// </summary>
    public void CopyFrom(RiskAssessment other)
    {
        Threshold = other.Threshold;
        LikelihoodLevel = other.LikelihoodLevel;
        Factor1 = other.Factor1;
        Factor4 = other.Factor4;
        Factor3 = other.Factor3;
        Label = other.Label;
        SeverityLevel = other.SeverityLevel;
        Factor6 = other.Factor6;
        Factor5 = other.Factor5;
        IsActive = other.IsActive;
        ContainmentLevel = other.ContainmentLevel;
        Factor8 = other.Factor8;
        Factor7 = other.Factor7;
        PriorityLevel = other.PriorityLevel;
        Outlook1 = other.Outlook1;
        Outlook2 = other.Outlook2;
        Aggression1 = other.Aggression1;
        Aggression2 = other.Aggression2;
        Aggression3 = other.Aggression3;
        Aggression4 = other.Aggression4;
        Aggression5 = other.Aggression5;
        Aggression6 = other.Aggression6;
    }

    /// <summary>
    /// Counts the declared members with Enum.GetValues, so the result follows the enum definition;
    /// here it is 3.
    /// </summary>
    public static int GetLikelihoodCount()
    {
        return Enum.GetValues(typeof(Likelihood)).Length;
    }

    /// <summary>
    /// Compares the value against each member in turn; an integer cast to Likelihood that matches
    /// no member falls through and yields an empty string rather than an exception.
    /// </summary>
    public static string GetLikelihoodLabel(Likelihood value)
    {
        if (value == Likelihood.Low)
        {
            return Translator.Translate("Low");
        }
        if (value == Likelihood.Moderate)
        {
            return Translator.Translate("Moderate");
        }
        if (value == Likelihood.High)
        {
            return Translator.Translate("High");
        }
        return "";
    }

    /// <summary>
    /// Returns 2, for Low and High.
    /// </summary>
    public static int GetPriorityCount()
    {
        return Enum.GetValues(typeof(Priority)).Length;
    }

    /// <summary>
    /// Priority has no Moderate member, so only two labels are possible; any other value returns an
    /// empty string.
    /// </summary>
    public static string GetPriorityLabel(Priority value)
    {
        if (value == Priority.Low)
        {
            return Translator.Translate("Low");
        }
        if (value == Priority.High)
        {
            return Translator.Translate("High");
        }
        return "";
    }

    public static int GetSeverityCount()
    {
        return Enum.GetValues(typeof(Severity)).Length;
    }

    public static string GetSeverityLabel(Severity value)
    {
        if (value == Severity.Low)
        {
            return Translator.Translate("Low");
        }
        if (value == Severity.Moderate)
        {
            return Translator.Translate("Moderate");
        }
        if (value == Severity.High)
        {
            return Translator.Translate("High");
        }
        return "";
    }

    /// <summary>
    /// Returns 2, for Hermetic and NonHermetic.
    /// </summary>
    public static int GetContainmentCount()
    {
        return Enum.GetValues(typeof(Containment)).Length;
    }

    /// <summary>
    /// The text passed to the translator for NonHermetic is "Non hermetic", with a space and no
    /// hyphen.
    /// </summary>
    public static string GetContainmentLabel(Containment value)
    {
        if (value == Containment.Hermetic)
        {
            return Translator.Translate("Hermetic");
        }
        if (value == Containment.NonHermetic)
        {
            return Translator.Translate("Non hermetic");
        }
        return "";
    }

    public static int GetOutlookCount()
    {
        return Enum.GetValues(typeof(Outlook)).Length;
    }

    public static string GetOutlookLabel(Outlook value)
    {
        if (value == Outlook.Favourable)
        {
            return Translator.Translate("Favourable");
        }
        if (value == Outlook.Moderate)
        {
            return Translator.Translate("Moderate");
        }
        if (value == Outlook.Unfavourable)
        {
            return Translator.Translate("Unfavourable");
        }
        return "";
    }

    public static int GetAggressionCount()
    {
        return Enum.GetValues(typeof(Aggression)).Length;
    }

    /// <summary>
    /// NonAggressive is shown as "Non-aggressive", with a hyphen, unlike the containment label.
    /// </summary>
    public static string GetAggressionLabel(Aggression value)
    {
        if (value == Aggression.NonAggressive)
        {
            return Translator.Translate("Non-aggressive");
        }
        if (value == Aggression.Moderate)
        {
            return Translator.Translate("Moderate");
        }
        if (value == Aggression.Severe)
        {
            return Translator.Translate("Severe");
        }
        return "";
    }

    /// <summary>
    /// Returns 4; the class has no ImplementationStatus field, so only these two helpers use that
    /// enum.
    /// </summary>
    public static int GetImplementationCount()
    {
        return Enum.GetValues(typeof(ImplementationStatus)).Length;
    }

    /// <summary>
    /// Maps the four statuses in declared order, from NotApplied to FullyAppliedAndDescribed; any
    /// unknown value gives an empty string.
    /// </summary>
    public static string GetImplementationLabel(ImplementationStatus value)
    {
        if (value == ImplementationStatus.NotApplied)
        {
            return Translator.Translate("Not applied");
        }
        if (value == ImplementationStatus.PartiallyApplied)
        {
            return Translator.Translate("Partially applied");
        }
        if (value == ImplementationStatus.GloballyApplied)
        {
            return Translator.Translate("Globally applied");
        }
        if (value == ImplementationStatus.FullyAppliedAndDescribed)
        {
            return Translator.Translate("Fully applied and described");
        }
        return "";
    }

    /// <summary>
    /// The nested enums use default underlying values that start at 0 in declaration order, so a
    /// field left at zero holds the first member; for example, Priority.Low is 0 and Priority.High
    /// is 1.
    /// </summary>
    public enum Priority
    {
        Low,
        High
    }

    public enum Severity
    {
        Low,
        Moderate,
        High
    }

    public enum Likelihood
    {
        Low,
        Moderate,
        High
    }

    public enum Containment
    {
        Hermetic,
        NonHermetic
    }

    public enum Outlook
    {
        Favourable,
        Moderate,
        Unfavourable
    }

    public enum Aggression
    {
        NonAggressive,
        Moderate,
        Severe
    }

    public enum ImplementationStatus
    {
        NotApplied,
        PartiallyApplied,
        GloballyApplied,
        FullyAppliedAndDescribed
    }
}
