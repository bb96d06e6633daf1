/*
 * Builds the Enterprise submenu, inserts it into the File menu just after Save As, and sends each
 * item to EnterpriseProjectService. The four open items share OpenEnterpriseProject and differ
 * only in their three flags. Check-in and local save share SaveEnterpriseProject.
 * RefreshEnterpriseCommands does nothing until InitializeEnterpriseCommands has run. After that,
 * it greys the whole submenu while an analysis or Markov calculation runs.
 */
using System;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The enterprise commands of the main window (File > Enterprise): check out, open read-only
	/// or from the local drafts, check in, save a local draft, cancel the check-out and the
	/// library administration, each through EnterpriseProjectService, which keeps its licence check.
	/// </summary>
	public partial class mainForm
	{
		private ToolStripMenuItem enterpriseMenu;
		private ToolStripMenuItem enterpriseCheckoutMenuItem;
		private ToolStripMenuItem enterpriseViewMenuItem;
		private ToolStripMenuItem enterpriseViewIntoLibraryMenuItem;
		private ToolStripMenuItem enterpriseOpenLocalMenuItem;
		private ToolStripMenuItem enterpriseCheckinMenuItem;
		private ToolStripMenuItem enterpriseSaveLocalMenuItem;
		private ToolStripMenuItem enterpriseCancelCheckoutMenuItem;
		private ToolStripMenuItem enterpriseAdministrationMenuItem;

		partial void InitializeEnterpriseCommands()
		{
			// The flags are readOnly, fromLocal and intoNewLibrary: check-out is (false, false,
			// false), read-only is (true, false, false), read-only as library is (true, false,
			// true) and local is (false, true, false).
			this.enterpriseCheckoutMenuItem = new ToolStripMenuItem(Translator.Translate("Check Out Project..."), null, (sender, e) => this.OpenEnterpriseProject(false, false, false));
			this.enterpriseViewMenuItem = new ToolStripMenuItem(Translator.Translate("Open Project Read-Only..."), null, (sender, e) => this.OpenEnterpriseProject(true, false, false));
			this.enterpriseViewIntoLibraryMenuItem = new ToolStripMenuItem(Translator.Translate("Open Project Read-Only as Library..."), null, (sender, e) => this.OpenEnterpriseProject(true, false, true));
			this.enterpriseOpenLocalMenuItem = new ToolStripMenuItem(Translator.Translate("Open Local Project..."), null, (sender, e) => this.OpenEnterpriseProject(false, true, false));
			this.enterpriseCheckinMenuItem = new ToolStripMenuItem(Translator.Translate("Check In Project"), null, (sender, e) => this.SaveEnterpriseProject(false));
			this.enterpriseSaveLocalMenuItem = new ToolStripMenuItem(Translator.Translate("Save Local Project"), null, (sender, e) => this.SaveEnterpriseProject(true));
			this.enterpriseCancelCheckoutMenuItem = new ToolStripMenuItem(Translator.Translate("Cancel Check Out"), null, this.enterpriseCancelCheckoutMenuItem_Click);
			this.enterpriseAdministrationMenuItem = new ToolStripMenuItem(Translator.Translate("Administration..."), null, (sender, e) => EnterpriseProjectService.OpenAdministration(this));
			this.enterpriseMenu = new ToolStripMenuItem(Translator.Translate("Enterprise"));
			this.enterpriseMenu.DropDownItems.AddRange(new ToolStripItem[] { this.enterpriseCheckoutMenuItem, this.enterpriseViewMenuItem, this.enterpriseViewIntoLibraryMenuItem, this.enterpriseOpenLocalMenuItem, new ToolStripSeparator(), this.enterpriseCheckinMenuItem, this.enterpriseSaveLocalMenuItem, this.enterpriseCancelCheckoutMenuItem, new ToolStripSeparator(), this.enterpriseAdministrationMenuItem });
			// If Save As is not in the File menu, IndexOf returns -1 and the position becomes 0,
			// the top of the menu.
			int position = this.fileMenu.DropDownItems.IndexOf(this.saveAsMenuItem) + 1;
			// Both inserts use the same position, so the separator inserted second pushes the
			// submenu down and ends up directly above it.
			this.fileMenu.DropDownItems.Insert(position, this.enterpriseMenu);
			this.fileMenu.DropDownItems.Insert(position, new ToolStripSeparator());
		}

		partial void RefreshEnterpriseCommands()
		{
			// The refresh can be called before the menu items exist, so it returns early until
			// initialisation has created them.
			if (this.enterpriseMenu == null)
			{
				return;
			}
			bool idle = !AnalysisState.IsAnalysisRunning() && !MarkovCalculator.IsRunning();
			this.enterpriseMenu.Enabled = idle;
			// Check-in and cancel check-out both need CanEditProject(false), while the local save
			// asks CanEditProject(true), so a project can allow one without the other.
			this.enterpriseCheckinMenuItem.Enabled = EnterpriseProjectService.CanEditProject(false);
			this.enterpriseSaveLocalMenuItem.Enabled = EnterpriseProjectService.CanEditProject(true);
			this.enterpriseCancelCheckoutMenuItem.Enabled = EnterpriseProjectService.CanEditProject(false);
		}

		private void OpenEnterpriseProject(bool readOnly, bool fromLocal, bool intoNewLibrary)
		{
			// Opening into a new library skips the save prompt. Any other open goes ahead only if
			// SaveProjectChanges returns true, because || stops at the first true operand.
			if (intoNewLibrary || this.SaveProjectChanges())
			{
				EnterpriseProjectService.OpenProject(this, readOnly, fromLocal, intoNewLibrary);
				this.UpdateTitle();
			}
		}

		private void SaveEnterpriseProject(bool saveLocal)
		{
			// The third argument is always false from this menu. The module views are refreshed
			// afterwards so they show the project state after the save.
			EnterpriseProjectService.SaveProject(this, saveLocal, false);
			this.RefreshModuleViews();
		}

		private void enterpriseCancelCheckoutMenuItem_Click(object sender, EventArgs e)
		{
			// After the service call the module views are refreshed so they match the state the
			// service leaves behind.
			EnterpriseProjectService.CancelCheckout(this);
			this.RefreshModuleViews();
		}
	}
}
