/*
 * Holds the parts of an "rwb" link (project GUID or file, table id, object id, object GUID) and
 * converts between them and the full link string. BuildUri joins the non-empty parts into Uri, and
 * ParseUri splits Uri back into the parts. The string constructor runs ParseUri, so a link passed
 * in is split at once.
 */
using System;

internal class ProjectLink
{
	/// <summary>
	/// Every part starts as an empty string, so the Length checks in BuildUri and in callers never
	/// meet null.
	/// </summary>
	public ProjectLink()
	{
		this.Uri = "";
		this.ProjectGuid = "";
		this.ProjectFile = "";
		this.TableId = "";
		this.ObjectId = "";
		this.ObjectGuid = "";
	}

	public ProjectLink(string uri)
	{
		this.Uri = uri;
		this.ProjectGuid = "";
		this.ProjectFile = "";
		this.TableId = "";
		this.ObjectId = "";
		this.ObjectGuid = "";
		this.ParseUri();
	}

	/// <summary>
	/// Builds a query from the non-empty parts in a fixed order, adding "&amp;" only after the
	/// first pair. For example, a file only gives "projectFile=C:\p.rwb"; an "&" in the file is
	/// written as "%26". The result is normalised through System.Uri, so AbsoluteUri escapes it.
	/// </summary>
	public void BuildUri()
	{
		string uriString = "";
		if (this.ProjectGuid.Length > 0)
		{
			if (uriString.Length > 1)
			{
				uriString += "&";
			}
			uriString = uriString + "projectGuid=" + this.ProjectGuid;
		}
		if (this.ProjectFile.Length > 0)
		{
			if (uriString.Length > 1)
			{
				uriString += "&";
			}
			uriString = uriString + "projectFile=" + this.ProjectFile.Replace("&", "%26");
		}
		if (this.TableId.Length > 0)
		{
			if (uriString.Length > 1)
			{
				uriString += "&";
			}
			uriString = uriString + "tableId=" + this.TableId;
		}
		if (this.ObjectId.Length > 0)
		{
			if (uriString.Length > 1)
			{
				uriString += "&";
			}
			uriString = uriString + "objectId=" + this.ObjectId;
		}
		if (this.ObjectGuid.Length > 0)
		{
			if (uriString.Length > 1)
			{
				uriString += "&";
			}
			uriString = uriString + "objectGuid=" + this.ObjectGuid;
		}
		this.Uri = new System.Uri(new UriBuilder
		{
			Scheme = "rwb",
			Query = uriString
		}.ToString()).AbsoluteUri;
	}

	public void ParseUri()
	{
		// An empty link returns at once and leaves all parts as they are.
		if (this.Uri.Length == 0)
		{
			return;
		}
		try
		{
			// A string that System.Uri rejects throws here and lands in the catch, which empties
			// every part.
			System.Uri uri = new System.Uri(this.Uri);
			// Query holds "?" plus the text when the link has one and is empty otherwise, so a
			// link without a query keeps its current parts.
			if (uri.Query.Length != 0 && uri.Query.Substring(0, 1) == "?")
			{
				string text = uri.Query.Substring(1);
				// Each pair is unescaped after the query is split on "&".
				this.ProjectGuid = "";
				this.ProjectFile = "";
				this.TableId = "";
				this.ObjectId = "";
				this.ObjectGuid = "";
				string[] array = text.Split(new string[]
				{
					"&"
				}, StringSplitOptions.None);
				for (int i = 0; i < array.Length; i++)
				{
					// Unescaping only after the split means a value holding an escaped "&" stays
					// inside one pair.
					array[i] = System.Uri.UnescapeDataString(array[i]);
					// Each test needs the pair to be longer than its key, so an empty value such
					// as "tableId=" (8 chars, not more than 8) sets nothing and that part stays
					// empty. Pairs with unknown keys are skipped, and a repeated key keeps its
					// last value.
					if (array[i].Length > 12 && ValueConverter.CompareIgnoreCase(array[i].Substring(0, 12), "projectGuid=") == 0)
					{
						this.ProjectGuid = array[i].Substring(12);
					}
					else if (array[i].Length > 12 && ValueConverter.CompareIgnoreCase(array[i].Substring(0, 12), "projectFile=") == 0)
					{
						this.ProjectFile = array[i].Substring(12);
					}
					else if (array[i].Length > 8 && ValueConverter.CompareIgnoreCase(array[i].Substring(0, 8), "tableId=") == 0)
					{
						this.TableId = array[i].Substring(8);
					}
					else if (array[i].Length > 9 && ValueConverter.CompareIgnoreCase(array[i].Substring(0, 9), "objectId=") == 0)
					{
						this.ObjectId = array[i].Substring(9);
					}
					else if (array[i].Length > 11 && ValueConverter.CompareIgnoreCase(array[i].Substring(0, 11), "objectGuid=") == 0)
					{
						this.ObjectGuid = array[i].Substring(11);
					}
				}
			}
		}
		catch (Exception)
		{
			this.ProjectGuid = "";
			this.ProjectFile = "";
			this.TableId = "";
			this.ObjectId = "";
			this.ObjectGuid = "";
		}
	}

	/// <summary>
	/// The full link string. BuildUri writes it and ParseUri reads it; changing a part does not
	/// update it until BuildUri runs again.
	/// </summary>
	public string Uri;

	public string ProjectGuid;

	public string ProjectFile;

	public string TableId;

	public string ObjectId;

	public string ObjectGuid;
}
