/*
 * Holds one text entry of a description list, tagged with a section, a nesting level and the index
 * of its parent entry. It also turns sections into translated titles and labels, and hands
 * validation to ProjectDataManager.
 */
using System;
using System.Windows.Forms;

internal class DescriptionEntry
{
	/// <summary>
	/// SectionCount counts these members, seven at present. SectionTitle needs a branch for each
	/// new member, or it returns an empty string for it.
	/// </summary>
	public enum EntrySection
	{
		General,
		BlockDescription,
		BlockFunction,
		FailureModeDescription,
		FailureModeCauses,
		FailureModeText,
		BlockText
	}

	public string Id;

	public string Text;

	public EntrySection Section;

	public int Level;

	public int ParentIndex;

	public string Notes;

	public string UniqueKey;

	public FaultTreeModel.ItemKind Kind;

	public int Order;

	/// <summary>
	/// A new entry has empty text and notes, no parent (-1) and a freshly generated UniqueKey.
	/// </summary>
	public DescriptionEntry(string id)
	{
		Id = id;
		Text = "";
		Notes = "";
		ParentIndex = -1;
		UniqueKey = ValueConverter.NewId();
	}

	/// <summary>
	/// UniqueKey, Kind and Order are not copied, so the target keeps its own key and those values.
	/// </summary>
	public void CopyFrom(DescriptionEntry source)
	{
		Id = source.Id;
		Text = source.Text;
		ParentIndex = source.ParentIndex;
		Section = source.Section;
		Level = source.Level;
		Notes = source.Notes;
	}

	public static int SectionCount()
	{
		return Enum.GetValues(typeof(EntrySection)).Length;
	}

	public static string SectionTitle(EntrySection section)
	{
		if (section == EntrySection.General)
		{
			return Translator.Translate("General");
		}
		if (section == EntrySection.BlockDescription)
		{
			return Translator.Translate("Block description");
		}
		if (section == EntrySection.BlockFunction)
		{
			return Translator.Translate("Block function");
		}
		if (section == EntrySection.BlockText)
		{
			return Translator.Translate("Block text");
		}
		if (section == EntrySection.FailureModeCauses)
		{
			return Translator.Translate("Failure mode causes");
		}
		if (section == EntrySection.FailureModeDescription)
		{
			return Translator.Translate("Failure mode description");
		}
		if (section == EntrySection.FailureModeText)
		{
			return Translator.Translate("Failure mode text");
		}
		return "";
	}

	/// <summary>
	/// Only BlockText and FailureModeText get a suffix, and only when index lies inside the
	/// matching array. For example, BlockText with index 0 and PackagePaths {"P"} gives the
	/// translated "Block text" plus " - P", while index 5 falls back to the bare title.
	/// </summary>
	public static string SectionLabel(FaultTreeModel model, EntrySection section, int index)
	{
		if (section == EntrySection.BlockText && index > -1 && index < model.PackagePaths.Length)
		{
			return SectionTitle(section) + " - " + model.PackagePaths[index];
		}
		if (section == EntrySection.FailureModeText && index > -1 && index < model.TagNames.Length)
		{
			return SectionTitle(section) + " - " + model.TagNames[index];
		}
		return SectionTitle(section);
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateFmeaEntry(this);
	}
}
