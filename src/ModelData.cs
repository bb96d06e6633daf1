/*
 * Holds one model entry: scalar settings, sixty label strings, a list of links, private sample
 * values reached through accessor methods, and two integer lists. Each Add method appends and
 * returns the new entry's position, storing -1 when no value is given. CopyFrom rebuilds every
 * array and list from the source instead of sharing it. Validate passes the whole object to
 * ProjectDataManager.ValidateMitigation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal class ModelData
{
	public ModelData(string name)
	{
		this.Name = name;
		this.Node = null;
		this.Index = -1;
		this.Label = "";
		// Relies on the Labels field initializer having created the array before this body runs,
		// so all 60 slots exist here and each is set to an empty string.
		for (int i = 0; i < 60; i++)
		{
			this.Labels[i] = "";
		}
		this.Formula = "";
		this.Title = "";
		this.Author = "";
		this.Comment = "";
		this.Source = "";
		this.Reference = "";
		this.Category = "";
		this.Notes = "";
		this.Footer = "";
		this.Scale = 1;
		this.Multiplier = 1.0;
		this.IsEnabled = true;
		// Gives each entry its own SearchState, which CopyFrom then fills in place.
		this.Options = new SearchState();
		this.Guid = ValueConverter.NewId();
	}

	/// <summary>
	/// Overwrites everything except Guid, Node and Kind from other. Nested data is copied, not
	/// shared: Options in place, Labels element by element, and each list cleared and refilled.
	/// </summary>
	public void CopyFrom(ModelData other)
	{
		this.Name = other.Name;
		this.Title = other.Title;
		this.Index = other.Index;
		this.Comment = other.Comment;
		this.Category = other.Category;
		this.Tolerance = other.Tolerance;
		this.Formula = other.Formula;
		this.Reference = other.Reference;
		this.Author = other.Author;
		this.Baseline = other.Baseline;
		this.Source = other.Source;
		this.IsRequired = other.IsRequired;
		this.IsEnabled = other.IsEnabled;
		this.Tolerance = other.Tolerance;
		this.Label = other.Label;
		this.IsLocked = other.IsLocked;
		this.Coefficient10 = other.Coefficient10;
		this.Coefficient8 = other.Coefficient8;
		this.Coefficient9 = other.Coefficient9;
		this.Coefficient7 = other.Coefficient7;
		this.Coefficient5 = other.Coefficient5;
		this.Coefficient11 = other.Coefficient11;
		this.Coefficient12 = other.Coefficient12;
		this.Coefficient6 = other.Coefficient6;
		this.Coefficient13 = other.Coefficient13;
		this.Coefficient14 = other.Coefficient14;
		this.Coefficient15 = other.Coefficient15;
		this.Coefficient16 = other.Coefficient16;
		this.Coefficient17 = other.Coefficient17;
		this.Coefficient18 = other.Coefficient18;
		this.Coefficient19 = other.Coefficient19;
		this.Coefficient20 = other.Coefficient20;
		this.Coefficient21 = other.Coefficient21;
		this.Coefficient22 = other.Coefficient22;
		this.Coefficient23 = other.Coefficient23;
		this.Coefficient24 = other.Coefficient24;
		this.Coefficient25 = other.Coefficient25;
		this.Coefficient26 = other.Coefficient26;
		this.Coefficient27 = other.Coefficient27;
		this.Footer = other.Footer;
		this.MinValue = other.MinValue;
		this.Multiplier = other.Multiplier;
		this.IsFlagged = other.IsFlagged;
		this.IsHidden = other.IsHidden;
		this.Scale = other.Scale;
		this.Coefficient28 = other.Coefficient28;
		this.Coefficient29 = other.Coefficient29;
		this.Group = other.Group;
		this.MaxValue = other.MaxValue;
		this.IsVisible = other.IsVisible;
		this.Mode = other.Mode;
		this.Notes = other.Notes;
		this.Options.CopyFrom(other.Options);
		this.Width = other.Width;
		this.Height = other.Height;
		this.IsReversed = other.IsReversed;
		this.IsPinned = other.IsPinned;
		this.IsCollapsed = other.IsCollapsed;
		// Copies exactly 60 labels, so other.Labels must hold at least 60 entries or an
		// IndexOutOfRangeException is thrown.
		for (int i = 0; i < 60; i++)
		{
			this.Labels[i] = other.Labels[i];
		}
		// Reads other's private samples directly, which is allowed because both objects share a
		// class. Clearing first leaves exactly the source's count: 5 old values and 3 source
		// values give 3.
		this.samples.Clear();
		for (int j = 0; j < other.samples.Count; j++)
		{
			this.samples.Add(other.samples[j]);
		}
		this.Indices.Clear();
		for (int k = 0; k < other.Indices.Count; k++)
		{
			this.Indices.Add(other.Indices[k]);
		}
		this.Markers.Clear();
		for (int l = 0; l < other.Markers.Count; l++)
		{
			this.Markers.Add(other.Markers[l]);
		}
		// Rebuilds each link through AddLink, creating new LinkRecord objects that carry only
		// TargetIndex.
		this.Links.Clear();
		for (int m = 0; m < other.Links.Count; m++)
		{
			this.AddLink(other.Links[m].TargetIndex);
		}
	}

	/// <summary>
	/// Appends a link with target -1 and returns its position. With two links already present it
	/// returns 2.
	/// </summary>
	public int AddLink()
	{
		this.Links.Add(new LinkRecord
		{
			TargetIndex = -1
		});
		return this.Links.Count - 1;
	}

	public int AddLink(int targetIndex)
	{
		this.Links.Add(new LinkRecord
		{
			TargetIndex = targetIndex
		});
		return this.Links.Count - 1;
	}

	/// <summary>
	/// Appends -1 to Indices and returns the new position. The Markers methods below follow the
	/// same pattern.
	/// </summary>
	public int AddIndex()
	{
		this.Indices.Add(-1);
		return this.Indices.Count - 1;
	}

	public int AddIndex(int index)
	{
		this.Indices.Add(index);
		return this.Indices.Count - 1;
	}

	public int AddMarker()
	{
		this.Markers.Add(-1);
		return this.Markers.Count - 1;
	}

	public int AddMarker(int marker)
	{
		this.Markers.Add(marker);
		return this.Markers.Count - 1;
	}

	public int GetSampleCount()
	{
		return this.samples.Count;
	}

	public void ClearSamples()
	{
		this.samples.Clear();
	}

	public int AddSample(double value)
	{
		this.samples.Add(value);
		return this.samples.Count - 1;
	}

	/// <summary>
	/// Returns 0.0 for an out-of-range index instead of throwing. With three samples, GetSample(3)
	/// or GetSample(-1) gives 0.0, which looks the same as a stored zero.
	/// </summary>
	public double GetSample(int index)
	{
		double result;
		if (index >= 0 && index < this.samples.Count)
		{
			result = this.samples[index];
		}
		else
		{
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Writes only to an existing slot and silently ignores an out-of-range index. A new value must
	/// first be added with AddSample.
	/// </summary>
	public void SetSample(int index, double value)
	{
		if (index >= 0 && index < this.samples.Count)
		{
			this.samples[index] = value;
		}
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateMitigation(this);
	}

	public string Name;

	public string Title;

	public int Index;

	public string Author;

	public string Comment;

	public string Source;

	public string Reference;

	public string Category;

	public string Formula;

	public string Label;

	public int Scale;

	public double Multiplier;

	public bool IsFlagged;

	public bool IsHidden;

	public bool IsLocked;

	public bool IsVisible;

	public bool IsRequired;

	public int Width;

	public int Height;

	public bool IsReversed;

	public string Notes;

	public string Guid;

	public SearchState Options;

	public double MinValue;

	public double MaxValue;

	public double Baseline;

	public double Tolerance;

	public bool IsEnabled;

	public int Mode;

	public double Coefficient5;

	public double Coefficient6;

	public double Coefficient7;

	public double Coefficient8;

	public double Coefficient9;

	public double Coefficient10;

	public double Coefficient11;

	public double Coefficient12;

	public double Coefficient13;

	public double Coefficient14;

	public double Coefficient15;

	public double Coefficient16;

	public double Coefficient17;

	public double Coefficient18;

	public double Coefficient19;

	public double Coefficient20;

	public double Coefficient21;

	public double Coefficient22;

	public double Coefficient23;

	public double Coefficient24;

	public double Coefficient25;

	public double Coefficient26;

	public double Coefficient27;

	public double Coefficient28;

	public string Footer;

	public TreeNode Node;

	public bool IsPinned;

	public bool IsCollapsed;

	public FaultTreeModel.ItemKind Kind;

	public int Group;

	public double Coefficient29;

	/// <summary>
	/// Fixes the array at 60 entries, the same count the constructor and CopyFrom loop over.
	/// </summary>
	public string[] Labels = new string[60];

	public List<LinkRecord> Links = new List<LinkRecord>();

	/// <summary>
	/// Keeps samples private, so callers go through GetSample, SetSample, AddSample, GetSampleCount
	/// and ClearSamples.
	/// </summary>
	private List<double> samples = new List<double>();

	public List<int> Indices = new List<int>();

	public List<int> Markers = new List<int>();
}
