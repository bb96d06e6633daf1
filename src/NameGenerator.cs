/*
 * Hands out labels that no registered item of one object type already uses. The constructor
 * registers every current label of that type from the model. Register records each name and, for
 * names ending in digits, the highest number seen per text prefix, or overall for all-digit names.
 * The Generate methods propose names from those records and fall back to the smallest unused plain
 * number when a candidate is taken or longer than ProjectDataManager.DefaultWidth. Returned names
 * are not registered, so callers must Register a name before asking for another.
 */
using System;
using System.Collections.Generic;

internal class NameGenerator
{
	private FaultTreeModel.ObjectType kind;

	private FaultTreeModel model;

	/// <summary>
	/// Maps each registered name to the item index passed to Register.
	/// </summary>
	private Dictionary<string, int> nameIndex;

	/// <summary>
	/// Maps each non-numeric prefix to its slot in maxSuffixes; slots are numbered in first-seen
	/// order.
	/// </summary>
	private Dictionary<string, int> baseIndex;

	/// <summary>
	/// Highest value among registered names made only of digits.
	/// </summary>
	private int maxPlainNumber;

	private List<int> maxSuffixes = new List<int>();

	public NameGenerator(FaultTreeModel faultTreeModel, FaultTreeModel.ObjectType objectType)
	{
		model = faultTreeModel;
		kind = objectType;
		// Both maps compare case-insensitively under the current culture, so "Pump1" and "pump1"
		// clash.
		nameIndex = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
		baseIndex = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);
		for (int i = 0; i < model.CountItems(kind); i++)
		{
			string label = model.GetLabel(kind, i);
			Register(label, i);
		}
	}

	public int GetNameIndex(string name)
	{
		int value = -1;
		if (!nameIndex.TryGetValue(name, out value))
		{
			return -1;
		}
		return value;
	}

	public int GetBaseIndex(string baseName)
	{
		int value = -1;
		if (!baseIndex.TryGetValue(baseName, out value))
		{
			return -1;
		}
		return value;
	}

	public void Register(string name, int index)
	{
		// Empty names are skipped. A name already present makes Add throw, and the empty catch
		// absorbs it, so the first registration keeps its index and the duplicate's number is not
		// tracked.
		if (name.Length == 0)
		{
			return;
		}
		try
		{
			nameIndex.Add(name, index);
			int number = 0;
			string text = SplitNumericSuffix(name, out number);
			if (text.Length == 0)
			{
				if (maxPlainNumber < number)
				{
					maxPlainNumber = number;
				}
				return;
			}
			int value = -1;
			if (baseIndex.TryGetValue(text, out value))
			{
				if (maxSuffixes[value] < number)
				{
					maxSuffixes[value] = number;
				}
			}
			else
			{
				// A new prefix takes the next slot, keeping baseIndex values aligned with
				// maxSuffixes positions; a prefix without trailing digits records 0.
				baseIndex.Add(text, baseIndex.Count);
				maxSuffixes.Add(number);
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Splits off the trailing run of digits. "Pump12" returns "Pump" with 12 parsed into number,
	/// "Pump" returns itself with 0, and "42" returns an empty prefix.
	/// </summary>
	public string SplitNumericSuffix(string name, out int number)
	{
		int num = 0;
		for (int num2 = name.Length - 1; num2 >= 0; num2--)
		{
			if (name[num2] < '0' || name[num2] > '9')
			{
				num = num2 + 1;
				break;
			}
		}
		string result = "";
		if (num > 0)
		{
			result = name.Substring(0, num);
		}
		number = 0;
		if (name.Length > result.Length)
		{
			number = ValueConverter.ParseInt(name.Substring(num));
		}
		return result;
	}

	/// <summary>
	/// Ignores the input's own number and proposes one past the highest registered for its prefix.
	/// With Pump3 and Pump7 registered, "Pump1" yields "Pump8"; an unknown prefix starts at 1.
	/// </summary>
	public string GenerateName(string name)
	{
		int number = 0;
		string text = SplitNumericSuffix(name, out number);
		int num = 1;
		if (text.Length == 0)
		{
			num = maxPlainNumber + 1;
		}
		else
		{
			int num2 = GetBaseIndex(text);
			if (num2 > -1 && num2 < maxSuffixes.Count)
			{
				num = maxSuffixes[num2] + 1;
			}
		}
		string text2 = text + num;
		if (GetNameIndex(text2) == -1 && text2.Length <= ProjectDataManager.DefaultWidth)
		{
			return text2;
		}
		return GenerateFallbackName(kind);
	}

	/// <summary>
	/// Picks the number the same way as GenerateName(string), then zero-pads it for 2 to 6 digits:
	/// with Pump7 highest, digits 3 gives "Pump008". Other digit counts leave it unpadded.
	/// </summary>
	public string GenerateNumberedName(string name, int digits)
	{
		int number = 0;
		string text = SplitNumericSuffix(name, out number);
		int num = 1;
		if (text.Length == 0)
		{
			num = maxPlainNumber + 1;
		}
		else
		{
			int num2 = GetBaseIndex(text);
			if (num2 > -1 && num2 < maxSuffixes.Count)
			{
				num = maxSuffixes[num2] + 1;
			}
		}
		string text2 = text + num;
		switch (digits)
		{
		case 2:
			text2 = text + num.ToString("00");
			break;
		case 3:
			text2 = text + num.ToString("000");
			break;
		case 4:
			text2 = text + num.ToString("0000");
			break;
		case 5:
			text2 = text + num.ToString("00000");
			break;
		case 6:
			text2 = text + num.ToString("000000");
			break;
		}
		if (GetNameIndex(text2) == -1 && text2.Length <= ProjectDataManager.DefaultWidth)
		{
			return text2;
		}
		return GenerateFallbackName(kind);
	}

	/// <summary>
	/// Tries prefix+name, then prefix+"(2)"+name, "(3)" and so on, up to
	/// StartupManager.DefaultCapacity times. A free candidate that is too long goes straight to the
	/// fallback.
	/// </summary>
	public string GenerateUniqueName(string name, string prefix)
	{
		string text = prefix + name;
		for (int i = 0; i < StartupManager.DefaultCapacity; i++)
		{
			if (GetNameIndex(text) != -1)
			{
				int num = i + 2;
				text = prefix + "(" + num.ToString() + ")" + name;
				continue;
			}
			if (text.Length <= ProjectDataManager.DefaultWidth)
			{
				return text;
			}
			break;
		}
		return GenerateFallbackName(kind);
	}

	/// <summary>
	/// Unlike GenerateName(string), this takes the first free number, not one past the highest.
	/// With parent label G1 and G1.1 and G1.2 taken, it returns G1.3, and a gap at G1.1 would be
	/// reused.
	/// </summary>
	public string GenerateName(int parentIndex)
	{
		string text = "";
		if (parentIndex != -1)
		{
			if (kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.RBDBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.RBDBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.RBDCONNECTION)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.RBDBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.RBDLABEL)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.RBDBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.GATE, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.FTLABEL)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.GATE, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.ETLABEL)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.ETBRANCH, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.FMMODE)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.FMBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.SSAFAILURE)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.SSAFUNCTION, parentIndex);
			}
			else
			{
				text = model.GetLabel(kind, parentIndex);
			}
			text += ".";
		}
		string result;
		for (int i = 1; i <= StartupManager.DefaultCapacity; i++)
		{
			result = text + i.ToString();
			if (GetNameIndex(result) == -1)
			{
				if (result.Length <= ProjectDataManager.DefaultWidth)
				{
					return result;
				}
				break;
			}
		}
		return GenerateFallbackName(kind);
	}

	public string GenerateNumberedName(int parentIndex, int digits)
	{
		string text = "";
		if (parentIndex != -1)
		{
			if (kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.RBDBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.RBDBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.RBDCONNECTION)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.RBDBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.RBDLABEL)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.RBDBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.GATE, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.FTLABEL)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.GATE, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.ETLABEL)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.ETBRANCH, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.FMMODE)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.FMBLOCK, parentIndex);
			}
			else if (kind == FaultTreeModel.ObjectType.SSAFAILURE)
			{
				text = model.GetLabel(FaultTreeModel.ObjectType.SSAFUNCTION, parentIndex);
			}
			else
			{
				text = model.GetLabel(kind, parentIndex);
			}
			text += ".";
		}
		string text2;
		for (int i = 1; i <= StartupManager.DefaultCapacity; i++)
		{
			// Applies the same 2-to-6 digit padding as the string overload, to each candidate in
			// turn.
			switch (digits)
			{
			case 2:
				text2 = text + i.ToString("00");
				break;
			case 3:
				text2 = text + i.ToString("000");
				break;
			case 4:
				text2 = text + i.ToString("0000");
				break;
			case 5:
				text2 = text + i.ToString("00000");
				break;
			case 6:
				text2 = text + i.ToString("000000");
				break;
			default:
				text2 = text + i.ToString();
				break;
			}
			if (GetNameIndex(text2) == -1)
			{
				if (text2.Length <= ProjectDataManager.DefaultWidth)
				{
					return text2;
				}
				break;
			}
		}
		return GenerateFallbackName(kind);
	}

	/// <summary>
	/// Counts up from 1 and returns the first decimal string not registered, with no length limit.
	/// The loop ends because only finitely many names are registered.
	/// </summary>
	private string GenerateFallbackName(FaultTreeModel.ObjectType objectType)
	{
		int num = 0;
		string text;
		int num2;
		do
		{
			num++;
			text = num.ToString();
			num2 = GetNameIndex(text);
		}
		while (num2 != -1);
		return text;
	}

	/// <summary>
	/// Forgets every registered name and maximum without touching the model, so the generator must
	/// be refilled through Register or it may reissue existing labels.
	/// </summary>
	public void Reset()
	{
		nameIndex.Clear();
		baseIndex.Clear();
		maxSuffixes.Clear();
		maxPlainNumber = 0;
	}
}
