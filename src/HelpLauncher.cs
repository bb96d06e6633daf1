/// <summary>
/// Opens the program's help, either as an HTML page in a browser chosen from the registry or as a
/// CHM file through Windows Forms, depending on StartupSettings.Settings.helpCHMFormat. ShowHelp is
/// the entry point. It falls back to ShowHelpWindow when the browser route is turned off or throws,
/// and GetHelpFilePath picks the CHM file by culture.
/// </summary>
internal class HelpLauncher
{
	/// <summary>
	/// Matches the http handler against four browser names by substring, first using the per-user
	/// UserChoice Progid and then the .htm class default. Registry errors are swallowed. The loop
	/// does not stop at a match, so a value containing both "chrome" and "edge" yields "edge", the
	/// later entry. When nothing matches it returns "iexplore", so the result is never empty.
	/// </summary>
	public static string FindDefaultBrowser()
	{
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		list.Add("chrome");
		list.Add("firefox");
		list.Add("opera");
		list.Add("edge");
		string text = "";
		try
		{
			Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice");
			if (registryKey != null)
			{
				object value = registryKey.GetValue("Progid");
				if (value != null)
				{
					for (int i = 0; i < list.Count; i++)
					{
						if (value.ToString().ToLower().Contains(list[i]))
						{
							text = list[i];
						}
					}
				}
			}
		}
		catch (System.Exception)
		{
		}
		if (text.Length == 0)
		{
			try
			{
				Microsoft.Win32.RegistryKey registryKey2 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(".htm");
				if (registryKey2 != null)
				{
					object value2 = registryKey2.GetValue(null as string);
					if (value2 != null)
					{
						for (int i = 0; i < list.Count; i++)
						{
							if (value2.ToString().ToLower().Contains(list[i]))
							{
								text = list[i];
							}
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
		}
		if (text.Length == 0)
		{
			text = "iexplore";
		}
		return text;
	}

	/// <summary>
	/// A topic such as "Intro" becomes "...\eHelp\index.htm#t=Intro". If building the Uri or
	/// starting the process throws, fileName is cleared so the CHM window opens instead.
	/// </summary>
	public static void ShowHelp(string topic)
	{
		string fileName = "";
		if (!StartupSettings.Settings.helpCHMFormat)
		{
			fileName = HelpLauncher.FindDefaultBrowser();
			try
			{
				if (fileName.Length > 0)
				{
					// A folder that starts with "/" (not a drive letter) would make a fourth slash,
					// which reads as a host name.
					string text = "file:///" + StartupSettings.GetCommonDataFolder().TrimStart('/') + "\\eHelp\\index.htm";
					if (topic.Length > 0)
					{
						text = text + "#t=" + topic;
					}
					System.Uri uri = new System.Uri(text);
					System.Diagnostics.Process.Start(fileName, uri.AbsoluteUri);
				}
			}
			catch (System.Exception)
			{
				fileName = "";
			}
		}
		if (fileName.Length == 0)
		{
			HelpLauncher.ShowHelpWindow(DiagramRenderer.ParentForm, "ReliabilityWorkbench", topic);
		}
	}

	/// <summary>
	/// A non-empty topic opens the help file at that topic; an empty topic opens the table of
	/// contents.
	/// </summary>
	public static void ShowHelpWindow(System.Windows.Forms.Control control, string helpName, string topic)
	{
		if (topic.Length > 0)
		{
			System.Windows.Forms.Help.ShowHelp(control, HelpLauncher.GetHelpFilePath(helpName), System.Windows.Forms.HelpNavigator.Topic, topic);
			return;
		}
		System.Windows.Forms.Help.ShowHelp(control, HelpLauncher.GetHelpFilePath(helpName), System.Windows.Forms.HelpNavigator.TableOfContents);
	}

	/// <summary>
	/// For a culture named "de-DE", this returns helpName.de-DE.chm when that file exists.
	/// Otherwise it returns the en-US file, whose existence is not checked.
	/// </summary>
	public static string GetHelpFilePath(string helpName)
	{
		string cultureName = System.Windows.Forms.Application.CurrentCulture.Name;
		string text = StartupSettings.GetCommonDataFolder() + "\\chmHelp\\" + helpName + ".en-US.chm";
		string text2 = string.Concat(new string[]
		{
			StartupSettings.GetCommonDataFolder(),
			"\\chmHelp\\",
			helpName,
			".",
			cultureName,
			".chm"
		});
		if (System.IO.File.Exists(text2))
		{
			return text2;
		}
		return text;
	}
}
