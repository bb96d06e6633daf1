/*
 * Holds one task's text fields, quantity, scale, phase, flags and tree node. The constructor
 * blanks the strings, sets Index to -1 and Scale to 1, and assigns a fresh Identifier. CopyFrom
 * lets a form edit a detached copy and then write the values back. Phase labels are translated per
 * enum value.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

internal partial class PdTask // PDTask
{
    public string Name;
    public string Code;
    public string Description;
    public string Equipment;
    public string Tools;
    public string Materials;
    public string Skills;
    public string Instructions;
    public string Safety;
    public string Reference;
    public string Owner;
    public int Index;
    public double Quantity;
    public PdTask.ComponentType Phase;
    public double Scale;
    public string Remarks;
    public string Identifier;
    public bool IsEnabled;

    public System.Windows.Forms.TreeNode Node;

    public bool IsRequired;
    public bool IsHidden;
    public FaultTreeModel.ItemKind Kind;

    public int Sequence;
    public int Level;

    /// <summary>
    /// Fields not set here keep their defaults: Quantity 0, flags false, and Phase equal to
    /// Preparation, the enum's first value.
    /// </summary>
    public PdTask(string name)
    {
        Name         = name;
        Equipment    = "";
        Tools        = "";
        Materials    = "";
        Skills       = "";
        Instructions = "";
        Safety       = "";
        Reference    = "";
        Owner        = "";
        Description  = "";
        Code         = "";
        Remarks      = "";
        Index        = -1;
        Scale        = 1;
        Node         = null;

        // Each instance gets a new Identifier, even a temporary copy built for editing. The
        // assignments in CopyFrom do not include Identifier.
        Identifier = ValueConverter.NewId();
    }

    /// <summary>
    /// Fields are copied one by one, and CopyMembersFrom(source) runs last. The copy's own
    /// Identifier and Node are not among the assignments listed here.
    /// </summary>
    public void CopyFrom(PdTask source)
    {
        Name           = source.Name;
        Code           = source.Code; 
        Index          = source.Index;    
        Equipment      = source.Equipment; 
        Tools          = source.Tools; 
        Materials      = source.Materials; 
        Skills         = source.Skills; 
        Instructions   = source.Instructions; 
        Safety         = source.Safety; 
        Reference      = source.Reference; 
        Owner          = source.Owner;
        Description    = source.Description; 
        Remarks        = source.Remarks;
        IsRequired     = source.IsRequired;
        IsHidden       = source.IsHidden;

        Quantity       = source.Quantity; 
        Phase          = source.Phase; 
        IsEnabled      = source.IsEnabled;
        Scale          = source.Scale;
        Sequence       = source.Sequence;

        Index          = source.Index;
        CopyMembersFrom(source);
    }

    /// <summary>
    /// Validity is decided entirely by the project's budget check on this task.
    /// </summary>
    public bool IsValid()
    {
        return ProjectDataManager.ValidateBudget(this);
    }

    /// <summary>
    /// The count follows the enum declaration, which gives 8 with the values listed below.
    /// </summary>
    public static int GetPhaseCount()
    {
        return System.Enum.GetValues(typeof(PdTask.ComponentType)).Length;
    }

    /// <summary>
    /// A value outside the named cases, such as an integer cast to the enum, returns an empty
    /// string.
    /// </summary>
    public static string GetPhaseLabel(PdTask.ComponentType phase)
    {
        if(phase == PdTask.ComponentType.Alignment)
        {
            return Translator.Translate("Alignment");
        }

        if(phase == PdTask.ComponentType.Checkout)
        {
            return Translator.Translate("Checkout");
        }

        if(phase == PdTask.ComponentType.Disassembly)
        {
            return Translator.Translate("Disassembly");
        }

        if(phase == PdTask.ComponentType.FaultIsolation)
        {
            return Translator.Translate("Fault isolation");
        }

        if(phase == PdTask.ComponentType.Interchange)
        {
            return Translator.Translate("Interchange");
        }

        if(phase == PdTask.ComponentType.Preparation)
        {
            return Translator.Translate("Preparation");
        }

        if(phase == PdTask.ComponentType.Reassembly)
        {
            return Translator.Translate("Reassembly");
        }

        if(phase == PdTask.ComponentType.StartUp)
        {
            return Translator.Translate("Start up");
        }

        return "";
    }

    /// <summary>
    /// The declaration order sets the values from 0 to 7, and Preparation is 0, so it is the
    /// default Phase.
    /// </summary>
    public enum ComponentType {Preparation, FaultIsolation, Disassembly, Interchange, Reassembly, Alignment, Checkout, StartUp}
}
