/*
 * Copies or deletes a whole directory tree without recursion. Each method first gathers every
 * subdirectory under the root into a flat list, one depth level per pass, and then works through
 * that list: copying goes forward so parents come before children, and deleting goes backward so
 * the deepest directories go first.
 */
using System.Collections;
using System.IO;

internal class DirectoryHelper
{
	public static void CopyDirectory(string sourcePath, string targetPath)
	{
		Directory.CreateDirectory(targetPath);
		string[] files = Directory.GetFiles(sourcePath);
		for (int j = 0; j < files.Length; j++)
		{
			// The target path swaps the sourcePath prefix for targetPath, so source "C:\a", file
			// "C:\a\x.txt" and target "D:\b" give "D:\b\x.txt".
			string str = targetPath + files[j].Substring(sourcePath.Length);
			File.Copy(files[j], str);
		}
		ArrayList arrayList = new ArrayList();
		int num2 = 0;
		string[] directories = Directory.GetDirectories(sourcePath);
		for (int k = 0; k < directories.Length; k++)
		{
			arrayList.Add(directories[k]);
		}
		bool flag = false;
		int count = 0;
		int l;
		// Each pass scans only the entries added by the previous pass, from num2 up to count, and
		// appends their children. The loop stops after a pass that finds no children.
		do
		{
			if (flag)
			{
				num2 = count;
			}
			flag = false;
			count = arrayList.Count;
			for (l = num2; l < count; l++)
			{
				directories = Directory.GetDirectories((string)arrayList[l]);
				for (int m = 0; m < directories.Length; m++)
				{
					arrayList.Add(directories[m]);
				}
				if (directories.Length > 0)
				{
					flag = true;
				}
			}
		}
		while (flag);
		for (int n = 0; n < arrayList.Count; n++)
		{
			string str2 = (string)arrayList[n];
			string path = targetPath + str2.Substring(sourcePath.Length);
			Directory.CreateDirectory(path);
			string[] files2 = Directory.GetFiles((string)arrayList[n]);
			for (int num3 = 0; num3 < files2.Length; num3++)
			{
				string str3 = targetPath + files2[num3].Substring(sourcePath.Length);
				File.Copy(files2[num3], str3);
			}
		}
	}

	public static void DeleteDirectory(string path)
	{
		ArrayList arrayList = new ArrayList();
		int num = 0;
		string[] directories = Directory.GetDirectories(path);
		for (int i = 0; i < directories.Length; i++)
		{
			arrayList.Add(directories[i]);
		}
		bool flag = false;
		int count = 0;
		int j;
		do
		{
			if (flag)
			{
				num = count;
			}
			flag = false;
			count = arrayList.Count;
			for (j = num; j < count; j++)
			{
				directories = Directory.GetDirectories((string)arrayList[j]);
				for (int k = 0; k < directories.Length; k++)
				{
					arrayList.Add(directories[k]);
				}
				if (directories.Length > 0)
				{
					flag = true;
				}
			}
		}
		while (flag);
		// Going backward removes children before their parents, because Directory.Delete without
		// the recursive flag needs an empty directory.
		for (int l = arrayList.Count - 1; l >= 0; l--)
		{
			string directoryPath = (string)arrayList[l];
			string[] files = Directory.GetFiles((string)arrayList[l]);
			foreach (string filePath in files)
			{
				File.Delete(filePath);
			}
			Directory.Delete(directoryPath);
		}
		// Files at the root level are removed last, which leaves the root empty for the final
		// Directory.Delete.
		foreach (string topFilePath in Directory.GetFiles(path))
		{
			File.Delete(topFilePath);
		}
		Directory.Delete(path);
	}
}
