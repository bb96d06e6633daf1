/*
 * Keeps the program-wide state for the session: the current project, a list of library models, the
 * clipboard slot list and a flag set when a link opens a fault tree. LoadStartupProject must run
 * first, since it creates the clipboard and the current project. It opens a project named on the
 * command line (by file or enterprise GUID) or else the last file used, restores each module's
 * view and table from it, moves to any linked object and reopens the saved libraries. The other
 * methods serve the UI: they collect selections from whichever control has focus, word the paste
 * command from the clipboard, ask before exit, turn launch arguments into a ProjectLink and build
 * file-dialog filters.
 */
using ProjectLibraryClient;
using ProjectLibraryClient.Localization;
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

internal class StartupManager
{
	/// <summary>
	/// With skipProject true only an empty current project and clipboard are made; no project or
	/// library is loaded.
	/// </summary>
	public static void LoadStartupProject(bool skipProject)
	{
		// These are set before the skip check, so after this call every method that reads the
		// clipboard or the current project finds them non-null.
		StartupManager.clipboard = new SlotList();
		StartupManager.currentProject = new FaultTreeModel("");
		if (skipProject)
		{
			return;
		}
		ProjectLink link = StartupManager.ParseCommandLine(StartupSettings.LaunchArguments);
		// A link wins over the last-used file only when it names a file or a GUID; a link with
		// only table or object parts falls through to the last-file branch.
		if (link != null && (link.ProjectFile.Length > 0 || link.ProjectGuid.Length > 0))
		{
			bool loaded = false;
			// When a link has both a file and a GUID, the file is used.
			if (link.ProjectFile.Length > 0)
			{
				ProjectFile.CatalogKind kind = ProjectFile.GetAccessMode(link.ProjectFile);
				loaded = ProjectFile.LoadProject(StartupManager.currentProject, link.ProjectFile, kind, true, null);
			}
			else
			{
				// The GUID route opens the project through the enterprise service, passing a new
				// Form.
				loaded = EnterpriseProjectService.OpenProjectReadOnly(new Form(), link.ProjectGuid, StartupManager.currentProject, true);
			}
			if (loaded)
			{
				// As File > Open: the project opened is unchanged and its file heads the recent list.
				StartupManager.currentProject.FlagOne = false;
				StartupSettings.AddRecentProject(link.ProjectFile);
				// Restores the active module, then each module's view and active table from the
				// project. The numbered fields don't follow the module order (Weibull uses 8,
				// Reliability_Growth 9, Reliability_Allocation 7, Safety_Assessment 10), and the
				// last-file branch below repeats the same pairings, so change both together.
				ModuleLicense.SetActiveModule(StartupManager.currentProject.ModuleKind, false);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Prediction, StartupManager.currentProject.ViewKind);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.FMECA, StartupManager.currentProject.ViewKind2);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.RBD, StartupManager.currentProject.ViewKind3);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Fault_Tree, StartupManager.currentProject.ViewKind4);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Event_Tree, StartupManager.currentProject.ViewKind5);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Markov, StartupManager.currentProject.ViewKind6);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Weibull, StartupManager.currentProject.ViewKind8);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Growth, StartupManager.currentProject.ViewKind9);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Allocation, StartupManager.currentProject.ViewKind7);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Safety_Assessment, StartupManager.currentProject.ViewKind10);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Prediction, StartupManager.currentProject.TableKind);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.FMECA, StartupManager.currentProject.TableKind2);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.RBD, StartupManager.currentProject.TableKind3);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Fault_Tree, StartupManager.currentProject.TableKind4);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Event_Tree, StartupManager.currentProject.TableKind5);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Markov, StartupManager.currentProject.TableKind6);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Weibull, StartupManager.currentProject.TableKind8);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Reliability_Growth, StartupManager.currentProject.TableKind9);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Reliability_Allocation, StartupManager.currentProject.TableKind7);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Safety_Assessment, StartupManager.currentProject.TableKind10);
				// Runs after the views are restored, so the module and view it picks for the
				// linked object replace the restored ones.
				StartupManager.NavigateToLink(StartupManager.currentProject, link);
			}
		}
		else if (StartupSettings.Settings.lastProjectFileName.Length > 0)
		{
			ProjectFile.CatalogKind lastKind = ProjectFile.GetAccessMode(StartupSettings.Settings.lastProjectFileName);
			if (ProjectFile.LoadProject(StartupManager.currentProject, StartupSettings.Settings.lastProjectFileName, lastKind, true, null))
			{
				StartupManager.currentProject.FlagOne = false;
				StartupSettings.AddRecentProject(StartupSettings.Settings.lastProjectFileName);
				ModuleLicense.SetActiveModule(StartupManager.currentProject.ModuleKind, false);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Prediction, StartupManager.currentProject.ViewKind);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.FMECA, StartupManager.currentProject.ViewKind2);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.RBD, StartupManager.currentProject.ViewKind3);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Fault_Tree, StartupManager.currentProject.ViewKind4);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Event_Tree, StartupManager.currentProject.ViewKind5);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Markov, StartupManager.currentProject.ViewKind6);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Weibull, StartupManager.currentProject.ViewKind8);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Growth, StartupManager.currentProject.ViewKind9);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Allocation, StartupManager.currentProject.ViewKind7);
				ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Safety_Assessment, StartupManager.currentProject.ViewKind10);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Prediction, StartupManager.currentProject.TableKind);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.FMECA, StartupManager.currentProject.TableKind2);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.RBD, StartupManager.currentProject.TableKind3);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Fault_Tree, StartupManager.currentProject.TableKind4);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Event_Tree, StartupManager.currentProject.TableKind5);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Markov, StartupManager.currentProject.TableKind6);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Weibull, StartupManager.currentProject.TableKind8);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Reliability_Growth, StartupManager.currentProject.TableKind9);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Reliability_Allocation, StartupManager.currentProject.TableKind7);
				ChangeNotifier.SetActiveTable(ModuleLicense.ModuleKind.Safety_Assessment, StartupManager.currentProject.TableKind10);
			}
		}
		// Libraries reopen whether or not a project was loaded. Each saved name gets a new model
		// built with a name from NextLibraryName and appended to the list. If its file fails to
		// load, the model is removed again; it is the last entry, so the indices of libraries
		// already loaded stay valid.
		for (int i = 0; i < StartupSettings.Settings.noLastLibraries; i++)
		{
			string name = StartupManager.NextLibraryName(true);
			int index = StartupManager.AddLibrary(name);
			if (index != -1)
			{
				FaultTreeModel library = StartupManager.GetLibrary(index);
				ProjectFile.CatalogKind libraryKind = ProjectFile.GetAccessMode(StartupSettings.Settings.lastLibraryName[i]);
				if (!ProjectFile.LoadProject(library, StartupSettings.Settings.lastLibraryName[i], libraryKind, true, null))
				{
					StartupManager.RemoveLibrary(index);
				}
			}
		}
	}

	/// <summary>
	/// Returns true when exit may go on and false to stop it. A running calculation always stops
	/// it. An enterprise project that can be edited is offered check-in and then, on No, a local
	/// save; Cancel at either question stops the exit. Otherwise a project with FlagOne set is
	/// offered a save: a failed save or Cancel stops the exit, and No lets it go on unsaved.
	/// </summary>
	public static bool ConfirmExit(ReliabilityWorkbench.mainForm form)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (AnalysisState.IsAnalysisRunning() || MarkovCalculator.IsRunning())
		{
			MessageHelper.ShowMessage(Translator.Translate("A calculation is currently in progress - you must terminate the calculation before exiting the program"), Translator.Translate("Message"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}
		if (EnterpriseProjectService.CanEditProject(false))
		{
			DialogResult dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to check-in the current enterprise project ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult == DialogResult.Yes)
			{
				EnterpriseProjectService.SaveProject(form, false, false);
			}
			else
			{
				if (dialogResult == DialogResult.Cancel)
				{
					return false;
				}
				dialogResult = MessageHelper.ShowMessage(Translator.Translate("Would you like to save the project as a local file ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (dialogResult == DialogResult.Yes)
				{
					EnterpriseProjectService.SaveProject(DiagramRenderer.ParentForm, true, false);
				}
				else if (dialogResult == DialogResult.Cancel)
				{
					return false;
				}
			}
		}
		else if (project.FlagOne)
		{
			DialogResult dialogResult2 = MessageHelper.ShowMessage(Translator.Translate("Would you like to save project changes ?"), Translator.Translate("Query"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dialogResult2 == DialogResult.Yes && !form.SaveProject())
			{
				return false;
			}
			if (dialogResult2 == DialogResult.Cancel)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Null until LoadStartupProject has run.
	/// </summary>
	public static FaultTreeModel GetCurrentProject()
	{
		return StartupManager.currentProject;
	}

	public static int GetLibraryCount()
	{
		return StartupManager.libraries.Count;
	}

	/// <summary>
	/// The index returned is the count before adding, e.g. 2 when two libraries were already open.
	/// </summary>
	public static int AddLibrary(string name)
	{
		FaultTreeModel value = new FaultTreeModel(name);
		StartupManager.libraries.Add(value);
		return StartupManager.libraries.Count - 1;
	}

	/// <summary>
	/// Libraries after the removed one move down one index, so an index held elsewhere may then
	/// point at a different library.
	/// </summary>
	public static void RemoveLibrary(int index)
	{
		StartupManager.libraries.RemoveAt(index);
	}

	public static FaultTreeModel GetLibrary(int index)
	{
		return (FaultTreeModel)StartupManager.libraries[index];
	}

	/// <summary>
	/// Finds the highest number N among library titles that start with "Library" and returns
	/// "Library" followed by N + 1. For example, titles "Library1" and "Library4" give "Library5",
	/// and no such titles give "Library1".
	/// </summary>
	public static string NextLibraryName(bool isLibrary)
	{
		string prefix = "Library";
		int length = prefix.Length;
		int highest = 0;
		for (int i = 0; i < StartupManager.libraries.Count; i++)
		{
			FaultTreeModel library = (FaultTreeModel)StartupManager.libraries[i];
			string title = library.Title;
			// The prefix is compared ignoring case in the current culture. The length test skips a
			// title that is only "Library", so just titles with something after the prefix are
			// parsed.
			if (string.Compare(prefix, 0, title, 0, length, true, CultureInfo.CurrentCulture) == 0 && title.Length > length)
			{
				title = title.Remove(0, length);
				int titleLength = title.Length;
				int dotIndex = 0;
				for (int j = 0; j < titleLength; j++)
				{
					if (title[j] == '.')
					{
						dotIndex = j;
						break;
					}
				}
				title.Remove(dotIndex);
				if (title.Length != 0)
				{
					int number = ValueConverter.ParseInt(title);
					if (number > highest)
					{
						highest = number;
					}
				}
			}
		}
		return prefix + ValueConverter.FormatInteger(highest + 1);
	}

	/// <summary>
	/// Always returns a new slot, filled from the first clipboard entry when there is one and left
	/// as a fresh ObjectSlot otherwise.
	/// </summary>
	public static ObjectSlot GetClipboardItem()
	{
		ObjectSlot result = new ObjectSlot();
		if (StartupManager.clipboard.GetCount() > 0)
		{
			result.CopyFrom(StartupManager.clipboard.GetAt(0));
		}
		return result;
	}

	/// <summary>
	/// Picks the paste menu text from the first clipboard entry's kind. FMECA blocks, RBD blocks,
	/// gates and event-tree branches have their own wording. RBD nodes, connections and labels, and
	/// fault-tree events and labels, read as a structure only when more than one entry is held;
	/// otherwise they fall to "Paste" plus the kind's name. An empty clipboard gives plain "Paste".
	/// </summary>
	public static string GetPasteDescription()
	{
		FaultTreeModel.ObjectType objectType = FaultTreeModel.ObjectType.NULLOBJECT;
		if (StartupManager.clipboard.GetCount() > 0)
		{
			objectType = StartupManager.clipboard.GetAt(0).Kind;
		}
		string text = "";
		if (objectType != FaultTreeModel.ObjectType.NULLOBJECT)
		{
			text = FaultTreeModel.GetObjectKindName(objectType);
		}
		if (objectType == FaultTreeModel.ObjectType.FMBLOCK && StartupManager.clipboard.GetCount() > 0)
		{
			// An index inside the project's FMECA block range names one block, and its IsLocked
			// flag picks Function over Block; any other index, such as -1, reads as a structure.
			if (StartupManager.clipboard.GetAt(0).Index > -1 && StartupManager.clipboard.GetAt(0).Index < StartupManager.clipboard.GetAt(0).Target.FmBlockCount())
			{
				ModelData block = StartupManager.clipboard.GetAt(0).Target.GetFmBlock(StartupManager.clipboard.GetAt(0).Index);
				if (block.IsLocked)
				{
					return Translator.Translate("Paste FMECA Function");
				}
				return Translator.Translate("Paste FMECA Block");
			}
			return Translator.Translate("Paste FMECA structure");
		}
		if (objectType == FaultTreeModel.ObjectType.RBDBLOCK || objectType == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
		{
			return Translator.Translate("Paste RBD structure");
		}
		if (StartupManager.clipboard.GetCount() > 1 && (objectType == FaultTreeModel.ObjectType.RBDNODE || objectType == FaultTreeModel.ObjectType.RBDCONNECTION || objectType == FaultTreeModel.ObjectType.RBDLABEL))
		{
			return Translator.Translate("Paste RBD structure");
		}
		if (objectType == FaultTreeModel.ObjectType.GATE)
		{
			return Translator.Translate("Paste FT structure");
		}
		if (StartupManager.clipboard.GetCount() > 1 && (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT || objectType == FaultTreeModel.ObjectType.FTLABEL))
		{
			return Translator.Translate("Paste FT structure");
		}
		if (objectType == FaultTreeModel.ObjectType.ETBRANCH && StartupManager.clipboard.GetCount() > 0)
		{
			// Index -1 reads as a structure, and a root branch (ParentIndex -1) reads as a whole
			// event tree. An index past EtBranchCount skips the else-if on text below and ends at
			// plain "Paste".
			if (StartupManager.clipboard.GetAt(0).Index == -1)
			{
				return Translator.Translate("Paste ET Structure");
			}
			if (StartupManager.clipboard.GetAt(0).Index < StartupManager.clipboard.GetAt(0).Target.EtBranchCount())
			{
				EventNode branch = StartupManager.clipboard.GetAt(0).Target.GetEtBranch(StartupManager.clipboard.GetAt(0).Index);
				if (branch.ParentIndex == -1)
				{
					return Translator.Translate("Paste Event Tree");
				}
				return Translator.Translate("Paste ET Structure");
			}
		}
		else if (text.Length > 0)
		{
			return Translator.Translate("Paste") + " " + text;
		}
		return Translator.Translate("Paste");
	}

	/// <summary>
	/// Resets the state of every item of every object kind in the project, and the kind of each
	/// link in its prediction blocks, to Empty. It then clears the clipboard only if its first
	/// entry's target, read before the reset, is this project. With a null project nothing is
	/// reset, and the clipboard is cleared only when its first target is also null.
	/// </summary>
	public static void ClearClipboardFor(FaultTreeModel project)
	{
		FaultTreeModel clipboardProject = StartupManager.clipboard.GetFirstTarget();
		if (project != null)
		{
			for (int i = 0; i < FaultTreeModel.GetObjectKindCount(); i++)
			{
				// Casting the numbers from 0 to GetObjectKindCount() - 1 to ObjectType relies on
				// the enum's values running from 0 without gaps.
				FaultTreeModel.ObjectType type = (FaultTreeModel.ObjectType)i;
				for (int j = 0; j < project.CountItems(type); j++)
				{
					project.SetItemState(type, j, FaultTreeModel.ItemKind.Empty);
				}
			}
			for (int k = 0; k < project.PdBlockCount(); k++)
			{
				RbdBlock block = project.GetPdBlock(k);
				for (int l = 0; l < block.Links.Count; l++)
				{
					block.Links[l].Kind = FaultTreeModel.ItemKind.Empty;
				}
			}
		}
		if (clipboardProject == project)
		{
			StartupManager.clipboard.Clear();
		}
	}

	/// <summary>
	/// Takes the selection from the first focused source, in this order: primary tree, net tree
	/// (only while visible), grid, diagram. A tree gives at most one slot and leaves out a
	/// NULLOBJECT selection; the grid and diagram lists are returned as they come. With none of
	/// these focused the list is empty.
	/// </summary>
	public static SlotList GetSelectedObjects()
	{
		SlotList selection = new SlotList();
		if (TreeViewBuilder.IsPrimaryFocused())
		{
			ObjectSlot primary = TreeViewBuilder.GetPrimarySelection();
			if (primary.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
			{
				selection.Add(primary);
			}
		}
		else if (TreeViewBuilder.NetTreeView.Visible && TreeViewBuilder.IsNetTreeFocused())
		{
			ObjectSlot netItem = TreeViewBuilder.GetSelectedNetItem();
			if (netItem.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
			{
				selection.Add(netItem);
			}
		}
		else
		{
			if (ChangeNotifier.HasFocus())
			{
				return ChangeNotifier.GetSelectionList();
			}
			if (DiagramRenderer.HasFocus())
			{
				return DiagramRenderer.GetSelectionList();
			}
		}
		return selection;
	}

	/// <summary>
	/// Only the secondary tree is checked, so the list is empty whenever another control has focus.
	/// </summary>
	public static SlotList GetSelectedTreeObjects()
	{
		SlotList selection = new SlotList();
		if (TreeViewBuilder.IsSecondaryFocused())
		{
			ObjectSlot secondary = TreeViewBuilder.GetSecondarySelection();
			if (secondary.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
			{
				selection.Add(secondary);
			}
		}
		return selection;
	}

	/// <summary>
	/// Uses the same order as GetSelectedObjects, with the secondary tree checked after the net
	/// tree and before the grid.
	/// </summary>
	public static SlotList GetAllSelectedObjects()
	{
		SlotList selection = new SlotList();
		if (TreeViewBuilder.IsPrimaryFocused())
		{
			ObjectSlot primary = TreeViewBuilder.GetPrimarySelection();
			if (primary.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
			{
				selection.Add(primary);
			}
		}
		else if (TreeViewBuilder.NetTreeView.Visible && TreeViewBuilder.IsNetTreeFocused())
		{
			ObjectSlot netItem = TreeViewBuilder.GetSelectedNetItem();
			if (netItem.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
			{
				selection.Add(netItem);
			}
		}
		else if (TreeViewBuilder.IsSecondaryFocused())
		{
			ObjectSlot secondary = TreeViewBuilder.GetSecondarySelection();
			if (secondary.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
			{
				selection.Add(secondary);
			}
		}
		else
		{
			if (ChangeNotifier.HasFocus())
			{
				return ChangeNotifier.GetSelectionList();
			}
			if (DiagramRenderer.HasFocus())
			{
				return DiagramRenderer.GetSelectionList();
			}
		}
		return selection;
	}

	/// <summary>
	/// Gives a new slot unless exactly one object is selected, so a multi-object diagram selection
	/// counts as none.
	/// </summary>
	public static ObjectSlot GetSingleSelectedObject()
	{
		SlotList selection = StartupManager.GetSelectedObjects();
		if (selection.GetCount() == 1)
		{
			return selection.GetAt(0);
		}
		return new ObjectSlot();
	}

	public static ObjectSlot GetSingleTreeObject()
	{
		SlotList selection = StartupManager.GetSelectedTreeObjects();
		if (selection.GetCount() == 1)
		{
			return selection.GetAt(0);
		}
		return new ObjectSlot();
	}

	/// <summary>
	/// Works like GetSingleSelectedObject, but a secondary-tree selection also counts.
	/// </summary>
	public static ObjectSlot GetSingleAnySelectedObject()
	{
		SlotList selection = StartupManager.GetAllSelectedObjects();
		if (selection.GetCount() == 1)
		{
			return selection.GetAt(0);
		}
		return new ObjectSlot();
	}

	/// <summary>
	/// Only the two trees are checked, the primary first; when the net tree, grid or diagram has
	/// focus a new slot is returned.
	/// </summary>
	public static ObjectSlot GetFocusedObject()
	{
		if (TreeViewBuilder.IsPrimaryFocused())
		{
			return TreeViewBuilder.GetPrimarySelection();
		}
		if (TreeViewBuilder.IsSecondaryFocused())
		{
			return TreeViewBuilder.GetSecondarySelection();
		}
		return new ObjectSlot();
	}

	/// <summary>
	/// Clears the selection only in views that lack focus, so the focused control keeps its own.
	/// The grid's selection is cleared only when it has a current row and the active view shows a
	/// grid. The diagram's is cleared only when the active view shows a diagram and something is
	/// selected; that also resets the Markov selection and redraws once.
	/// </summary>
	public static void RefreshViews(bool refreshGrid, bool refreshDiagram)
	{
		if (refreshGrid && !ChangeNotifier.HasFocus())
		{
			int row = ChangeNotifier.GetCurrentRow();
			if (row != -1 && (ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Grid || ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Diagram_and_Grid || ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Plot_and_Grid))
			{
				ChangeNotifier.ClearSelection();
			}
		}
		if (refreshDiagram && !DiagramRenderer.HasFocus() && (ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Diagram || ModuleLicense.GetActiveView() == ModuleLicense.ViewKind.Diagram_and_Grid))
		{
			SlotList selection = DiagramRenderer.GetSelectionList();
			if (selection.GetCount() > 0)
			{
				DiagramRenderer.ResetSelectionFlags();
				DiagramRenderer.ClearMarkovSelection();
				DiagramRenderer.ResetSelection();
				DiagramRenderer.RefreshDiagram();
			}
		}
	}

	/// <summary>
	/// Copies a slot for pasting. A failure model becomes a generic data group whose index is the
	/// RuleGroup's Index. An event-tree branch copied while the diagram lacks focus gets index -1,
	/// which GetPasteDescription words as "Paste ET Structure".
	/// </summary>
	public static ObjectSlot CloneForPaste(ObjectSlot source)
	{
		ObjectSlot copy = new ObjectSlot();
		copy.CopyFrom(source);
		if (source.Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
		{
			RuleGroup group = source.Target.GetFailureModel(source.Index);
			copy.Kind = FaultTreeModel.ObjectType.GENERICDATAGROUP;
			copy.Index = group.Index;
		}
		else if (source.Kind == FaultTreeModel.ObjectType.ETBRANCH && !DiagramRenderer.HasFocus())
		{
			copy.Index = -1;
		}
		return copy;
	}

	/// <summary>
	/// Uses the first argument only. An unquoted one is returned as is; a quoted one gives the text
	/// between the opening quote and the next quote, e.g. "C:\a b.rwb" gives C:\a b.rwb. No
	/// argument, a missing closing quote or empty quotes give "".
	/// </summary>
	public static string GetProjectPathArgument(string[] args)
	{
		if (args.Length < 1)
		{
			return "";
		}
		string text = args[0];
		int length = text.Length;
		if (length == 0)
		{
			return "";
		}
		if (text[0] != '"')
		{
			return text;
		}
		int i;
		for (i = 1; i < length; i++)
		{
			if (text[i] == '"')
			{
				break;
			}
		}
		// i reaches length only when the loop found no closing quote.
		if (i == length)
		{
			return "";
		}
		if (i == 1)
		{
			return "";
		}
		return text.Substring(1, i - 1);
	}

	/// <summary>
	/// Looks for "/url" in every argument but the last, since it needs a value after it; with
	/// {"/url", "rwb:?tableId=T"} the loop stops at 0 and the next argument becomes the link.
	/// Without it, the first argument is read as a project path and a file link is built. An empty
	/// array gives Length - 1 = -1, so the path route runs and returns null.
	/// </summary>
	public static ProjectLink ParseCommandLine(string[] args)
	{
		int index = 0;
		while (index < args.Length - 1 && ValueConverter.CompareIgnoreCase("/url", args[index]) != 0)
		{
			index++;
		}
		if (index >= args.Length - 1)
		{
			string path = StartupManager.GetProjectPathArgument(args);
			if (path.Length == 0)
			{
				return null;
			}
			ProjectLink link = new ProjectLink();
			link.ProjectFile = path;
			// BuildUri fills Uri, so the link carries its string form as well as its file part.
			link.BuildUri();
			return link;
		}
		else
		{
			string argument = args[index + 1];
			string uri = argument;
			// Outer quotes are removed only when both ends have one and something lies between
			// them.
			if (argument.Length > 2 && argument[0] == '"' && argument[argument.Length - 1] == '"')
			{
				uri = argument.Substring(1, argument.Length - 2);
			}
			return new ProjectLink(uri);
		}
	}

	/// <summary>
	/// Finds the table named by the link's TableId and switches to the module and view that match
	/// the kind of object it holds. It then marks the linked object as the root, pinned, visible,
	/// enabled, active or expanded. An unknown table does nothing. The object is looked up by GUID
	/// first and by ObjectId only when that fails, and the module switch happens even when neither
	/// finds it.
	/// </summary>
	public static void NavigateToLink(FaultTreeModel project, ProjectLink link)
	{
		TableDefinition table = ProjectDataManager.FindTableByName(link.TableId);
		if (table == null)
		{
			return;
		}
		// A failure-model table goes to the fault tree when the project has no RBD blocks and to
		// the RBD otherwise.
		if (table.ObjectKind == FaultTreeModel.ObjectType.GATE || table.ObjectKind == FaultTreeModel.ObjectType.PRIMARYEVENT || table.ObjectKind == FaultTreeModel.ObjectType.FTLABEL || (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL && project.RbdBlockCount() == 0))
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Fault_Tree, false);
			ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Fault_Tree, ModuleLicense.ViewKind.Diagram);
			int index = -1;
			if (link.ObjectGuid.Length > 0)
			{
				index = project.IndexOfName(table.ObjectKind, link.ObjectGuid);
			}
			if (index == -1 && link.ObjectId.Length > 0)
			{
				index = project.ResolveSecondaryId(table.ObjectKind, link.ObjectId);
			}
			if (index != -1)
			{
				int gateIndex = -1;
				if (table.ObjectKind == FaultTreeModel.ObjectType.GATE)
				{
					gateIndex = index;
				}
				else if (table.ObjectKind == FaultTreeModel.ObjectType.PRIMARYEVENT)
				{
					// The first gate that holds the event becomes the root.
					gateIndex = StartupManager.FindEventTreeIndex(project, index);
				}
				else if (table.ObjectKind == FaultTreeModel.ObjectType.FTLABEL)
				{
					Annotation3 label = project.GetFtLabel(index);
					gateIndex = label.Index;
				}
				else if (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL)
				{
					// A failure model only gets IsLocked set; gateIndex stays -1, so the root gate
					// is left as it was.
					RuleGroup group = project.GetFailureModel(index);
					group.IsLocked = true;
				}
				if (gateIndex != -1)
				{
					project.RootGateIndex = gateIndex;
				}
				// Only this fault-tree branch sets isFaultTreeSelected, and nothing in this class
				// clears it.
				StartupManager.isFaultTreeSelected = true;
				return;
			}
		}
		else if (table.ObjectKind == FaultTreeModel.ObjectType.RBDBLOCK || table.ObjectKind == FaultTreeModel.ObjectType.RBDLABEL || (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL && project.RbdBlockCount() != 0))
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.RBD, false);
			ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.RBD, ModuleLicense.ViewKind.Diagram);
			int rbdIndex = -1;
			if (link.ObjectGuid.Length > 0)
			{
				rbdIndex = project.IndexOfName(table.ObjectKind, link.ObjectGuid);
			}
			if (rbdIndex == -1 && link.ObjectId.Length > 0)
			{
				rbdIndex = project.ResolveSecondaryId(table.ObjectKind, link.ObjectId);
			}
			if (rbdIndex != -1)
			{
				int blockIndex = -1;
				if (table.ObjectKind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					blockIndex = rbdIndex;
				}
				else if (table.ObjectKind == FaultTreeModel.ObjectType.RBDLABEL)
				{
					TextAnnotation label = project.GetRbdLabel(rbdIndex);
					blockIndex = label.Index;
				}
				else if (table.ObjectKind == FaultTreeModel.ObjectType.FAILUREMODEL)
				{
					RuleGroup group = project.GetFailureModel(rbdIndex);
					group.IsLocked = true;
				}
				if (blockIndex != -1)
				{
					project.RootBlockIndex = blockIndex;
				}
				return;
			}
		}
		else if (table.ObjectKind == FaultTreeModel.ObjectType.MARKOVMODEL)
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Markov, false);
			ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Markov, ModuleLicense.ViewKind.Diagram);
			int markovIndex = -1;
			if (link.ObjectGuid.Length > 0)
			{
				markovIndex = project.IndexOfName(table.ObjectKind, link.ObjectGuid);
			}
			if (markovIndex == -1 && link.ObjectId.Length > 0)
			{
				markovIndex = project.ResolveSecondaryId(table.ObjectKind, link.ObjectId);
			}
			if (markovIndex != -1)
			{
				// The index found is stored in project.BlockCount.
				project.BlockCount = markovIndex;
			}
		}
		else if (table.ObjectKind == FaultTreeModel.ObjectType.FMBLOCK || table.ObjectKind == FaultTreeModel.ObjectType.FMMODE)
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.FMECA, false);
			ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.FMECA, ModuleLicense.ViewKind.Failure_Modes);
			int fmecaIndex = -1;
			if (link.ObjectGuid.Length > 0)
			{
				fmecaIndex = project.IndexOfName(table.ObjectKind, link.ObjectGuid);
			}
			if (fmecaIndex == -1 && link.ObjectId.Length > 0)
			{
				fmecaIndex = project.ResolveSecondaryId(table.ObjectKind, link.ObjectId);
			}
			if (fmecaIndex != -1)
			{
				if (table.ObjectKind == FaultTreeModel.ObjectType.FMBLOCK)
				{
					ModelData block = project.GetFmBlock(fmecaIndex);
					block.IsPinned = true;
				}
				else if (table.ObjectKind == FaultTreeModel.ObjectType.FMMODE)
				{
					FmMode mode = project.GetFmMode(fmecaIndex);
					mode.IsVisible = true;
					// The mode's parent block is pinned too when its ItemIndex is set.
					if (mode.ItemIndex != -1)
					{
						ModelData parentBlock = project.GetFmBlock(mode.ItemIndex);
						parentBlock.IsPinned = true;
					}
				}
			}
		}
		else if (table.ObjectKind == FaultTreeModel.ObjectType.PDBLOCK)
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
			ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Prediction, ModuleLicense.ViewKind.Grid);
			int predictionIndex = -1;
			if (link.ObjectGuid.Length > 0)
			{
				predictionIndex = project.IndexOfName(table.ObjectKind, link.ObjectGuid);
			}
			if (predictionIndex == -1 && link.ObjectId.Length > 0)
			{
				predictionIndex = project.ResolveSecondaryId(table.ObjectKind, link.ObjectId);
			}
			if (predictionIndex != -1)
			{
				RbdBlock block = project.GetPdBlock(predictionIndex);
				block.IsEnabled = true;
			}
		}
		else if (table.ObjectKind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Reliability_Allocation, false);
			ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Reliability_Allocation, ModuleLicense.ViewKind.Grid);
			int allocationIndex = -1;
			if (link.ObjectGuid.Length > 0)
			{
				allocationIndex = project.IndexOfName(table.ObjectKind, link.ObjectGuid);
			}
			if (allocationIndex == -1 && link.ObjectId.Length > 0)
			{
				allocationIndex = project.ResolveSecondaryId(table.ObjectKind, link.ObjectId);
			}
			if (allocationIndex != -1)
			{
				EventParameters allocation = project.GetAllocationBlock(allocationIndex);
				allocation.IsActive = true;
			}
		}
		else if (table.ObjectKind == FaultTreeModel.ObjectType.SSAFAILURE || table.ObjectKind == FaultTreeModel.ObjectType.SSAFUNCTION)
		{
			ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Safety_Assessment, false);
			ModuleLicense.SetViewFor(ModuleLicense.ModuleKind.Safety_Assessment, ModuleLicense.ViewKind.Grid);
			int safetyIndex = -1;
			if (link.ObjectGuid.Length > 0)
			{
				safetyIndex = project.IndexOfName(table.ObjectKind, link.ObjectGuid);
			}
			if (safetyIndex == -1 && link.ObjectId.Length > 0)
			{
				safetyIndex = project.ResolveSecondaryId(table.ObjectKind, link.ObjectId);
			}
			if (safetyIndex != -1)
			{
				if (table.ObjectKind == FaultTreeModel.ObjectType.SSAFAILURE)
				{
					EventNode2 failure = project.GetSsaFailure(safetyIndex);
					failure.IsEnabled = true;
				}
				else if (table.ObjectKind == FaultTreeModel.ObjectType.SSAFUNCTION)
				{
					ModelNodeData function = project.GetSsaFunction(safetyIndex);
					function.IsExpanded = true;
				}
			}
		}
	}

	/// <summary>
	/// Returns the linked file's name without folder or extension, a space and the object id, e.g.
	/// "p G1" for file C:\p.rwb and object id G1. A path that makes
	/// Path.GetFileNameWithoutExtension throw gives "".
	/// </summary>
	public static string GetLinkTitle(string uri)
	{
		ProjectLink link = new ProjectLink(uri);
		string result;
		try
		{
			result = Path.GetFileNameWithoutExtension(link.ProjectFile) + " " + link.ObjectId;
		}
		catch (Exception)
		{
			result = "";
		}
		return result;
	}

	/// <summary>
	/// Scans gates in index order and returns the first one whose entries include the primary event
	/// at eventIndex, or -1 if no gate holds it.
	/// </summary>
	public static int FindEventTreeIndex(FaultTreeModel project, int eventIndex)
	{
		for (int i = 0; i < project.GateCount(); i++)
		{
			LogicGate gate = project.GetGate(i);
			for (int j = 0; j < gate.GetEntryCount(); j++)
			{
				GateNode node = gate.GetEntry(j);
				if (node.Kind == LogicGate.EntryKind.PrimaryEvent && node.Index == eventIndex)
				{
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// The preferred format comes first, so it becomes the dialog's first filter. Without the XML
	/// setting the result is "Project files|*.rwb|Project files (XML format)|*.rwbx", with the
	/// labels translated.
	/// </summary>
	public static string BuildFileDialogFilter(bool library)
	{
		string text = Translator.Translate("Project files");
		if (library)
		{
			text = Translator.Translate("Library files");
		}
		string text2 = text + "|*.rwb";
		string text3 = text + " " + Translator.Translate("(XML format)") + "|*.rwbx";
		if (StartupSettings.Settings.xmlProjectFormat)
		{
			return text3 + "|" + text2;
		}
		return text2 + "|" + text3;
	}

	/// <summary>
	/// The extension has no leading dot.
	/// </summary>
	public static string GetProjectFileExtension()
	{
		string result = "rwb";
		if (StartupSettings.Settings.xmlProjectFormat)
		{
			result = "rwbx";
		}
		return result;
	}

	/// <summary>
	/// Null until LoadStartupProject creates it.
	/// </summary>
	private static FaultTreeModel currentProject;

	/// <summary>
	/// Shared by all library methods; a library's index is its position in this list.
	/// </summary>
	private static ArrayList libraries = new ArrayList();

	public static int DefaultCapacity = 5000;

	public static int DefaultPrecision = 10;

	public static int DefaultRetryCount = 3;

	public static int DefaultGridColumns = 10;

	public static int DefaultMarginSize = 20;

	public static int DefaultLineWidth = 10;

	public static bool hasPendingStartup = false;

	/// <summary>
	/// Null until LoadStartupProject creates it, so GetClipboardItem, GetPasteDescription and
	/// ClearClipboardFor need that call first.
	/// </summary>
	public static SlotList clipboard;

	public static bool isFaultTreeSelected;
}
