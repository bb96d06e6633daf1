/*
 * Holds one item's descriptive text and stress settings. A new item has empty strings, Index and
 * ParentIndex at -1, and a fresh id from ValueConverter.NewId. CopyFrom transfers the editable
 * data from another item, Validate hands the item to ProjectDataManager, and the static helpers
 * count and label the StressType values.
 */
using System;
using System.Windows.Forms;

internal class StressItem
{
  public string Name;
  public string Designation;
  public string Comment;
  public string Manufacturer;
  public string PartNumber;
  public string Description;
  public string Location;
  public string Supplier;
  public string Model;
  public string SerialNumber;
  public string Remarks;
  public CodeRegistry.ComponentKind ComponentKind;
  public int Index;
  public StressItem.StressType Stress;
  public double Factor;
  /// <summary>
  /// Starts at -1, like Index, and is carried over by CopyFrom.
  /// </summary>
  public int ParentIndex;
  public double Offset;
  public double ThresholdPercent;
  public double MaxPercent;
  public string Unit;
  public string Id;
  /// <summary>
  /// The constructor doesn't set it and CopyFrom doesn't copy it.
  /// </summary>
  public TreeNode Node;
  public bool IsEnabled;
  public FaultTreeModel.ItemKind Kind;
  public int Order;

  /// <summary>
  /// Every string field but Name starts as an empty string rather than null. Index and ParentIndex
  /// start at -1, Factor at 1.0, and the two percentages at 80 and 100.
  /// </summary>
  public StressItem(string name)
  {
    this.Name = name;
    this.Manufacturer = "";
    this.PartNumber = "";
    this.Description = "";
    this.Location = "";
    this.Supplier = "";
    this.Model = "";
    this.SerialNumber = "";
    this.Remarks = "";
    this.Comment = "";
    this.Designation = "";
    this.Unit = "";
    this.Index = -1;
    this.ParentIndex = -1;
    this.Factor = 1.0;
    this.Offset = 0.0;
    this.ThresholdPercent = 80.0;
    this.MaxPercent = 100.0;
    // Each new item gets its own id, and CopyFrom never overwrites it.
    this.Id = ValueConverter.NewId();
  }

  /// <summary>
  /// Copies the text, stress and index fields but not Id, Node, Kind or Order, so the target keeps
  /// its own identity and tree node.
  /// </summary>
  public void CopyFrom(StressItem other)
  {
    this.Name = other.Name;
    this.Designation = other.Designation;
    this.Manufacturer = other.Manufacturer;
    this.PartNumber = other.PartNumber;
    this.Description = other.Description;
    this.Location = other.Location;
    this.Supplier = other.Supplier;
    this.Model = other.Model;
    this.SerialNumber = other.SerialNumber;
    this.Remarks = other.Remarks;
    this.Comment = other.Comment;
    this.Unit = other.Unit;
    this.IsEnabled = other.IsEnabled;
    this.ComponentKind = other.ComponentKind;
    this.Factor = other.Factor;
    this.Offset = other.Offset;
    this.Stress = other.Stress;
    this.Index = other.Index;
    this.ThresholdPercent = other.ThresholdPercent;
    this.MaxPercent = other.MaxPercent;
    this.ParentIndex = other.ParentIndex;
  }

  /// <summary>
  /// Returns whatever ProjectDataManager.ValidateScope reports for this item.
  /// </summary>
  public bool Validate()
  {
    return ProjectDataManager.ValidateScope(this);
  }

  public static int GetStressTypeCount()
  {
    return Enum.GetValues(typeof (StressItem.StressType)).Length;
  }

  /// <summary>
  /// Each of the three StressType members has a translated label; any other value gives an empty
  /// string.
  /// </summary>
  public static string GetStressTypeLabel(StressItem.StressType type)
  {
    if (type == StressItem.StressType.Power)
      return Translator.Translate("Power stress");
    if (type == StressItem.StressType.Current)
      return Translator.Translate("Current stress");
    return type == StressItem.StressType.Voltage ? Translator.Translate("Voltage stress") : "";
  }

  public enum StressType
  {
    Power,
    Voltage,
    Current
  }
}
