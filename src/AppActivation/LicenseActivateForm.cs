/*
 * Shows licence status plus activate, return and repair pages, each of the last three holding web,
 * file and short-code sub-tabs with one control apiece. Load picks the top tab from the
 * constructor's page identifier and then runs the top-level selection handler itself. That handler
 * passes control to the nested tab control's handler for its current sub-tab, which calls that
 * control's LoadData against the user store. The nine operation controls raise UpdateStatus and
 * ClearStatus into the same two handlers, so they all share the one status text box below the
 * tabs.
 */
using Calbezo.Reporting;
using Calbezo.ServerActivation;
using Calbezo.ServerActivation.Activation;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AppActivation
{
    public partial class LicenseActivateForm : Form
    {
        /// <summary>
        /// Chooses which top-level tab the form opens on; Load maps each value to one of the four
        /// tab pages.
        /// </summary>
        public enum PageIdentifier
        {
            STATUS,
            ACTIVATE,
            RETURN,
            REPAIR
        }

        private ActivationContext activationContext;
        /// <summary>
        /// Read only in Load, to pick the initial tab.
        /// </summary>
        private LicenseActivateForm.PageIdentifier pageIdentifier;

        internal LicenseActivateForm(ActivationContext activationContext, LicenseActivateForm.PageIdentifier pageIdentifier)
        {
            // Runs before SetFormLanguage so the designer-built controls already exist when the
            // form is passed to it.
            this.InitializeComponent();
            this.activationContext = activationContext;
            this.pageIdentifier = pageIdentifier;
            Service.SetFormLanguage(this, true);
        }

        /// <summary>
        /// For STATUS the Status page is already selected (index 0), so setting SelectedTab changes
        /// nothing and raises no Selected event; the explicit call afterwards makes sure the
        /// visible page always gets its data loaded.
        /// </summary>
        private void LicenseActivateForm_Load(object sender, EventArgs e)
        {
            if (this.pageIdentifier == LicenseActivateForm.PageIdentifier.STATUS)
            {
                this.tbcTab.SelectedTab = this.tbpStatus;
            }
            else if (this.pageIdentifier == LicenseActivateForm.PageIdentifier.ACTIVATE)
            {
                this.tbcTab.SelectedTab = this.tbpActivate;
            }
            else if (this.pageIdentifier == LicenseActivateForm.PageIdentifier.RETURN)
            {
                this.tbcTab.SelectedTab = this.tbpReturnLicense;
            }
            else if (this.pageIdentifier == LicenseActivateForm.PageIdentifier.REPAIR)
            {
                this.tbcTab.SelectedTab = this.tbpRepairLicense;
            }
            // The handlers read only Action and TabPage, so the index of 0 passed here has no
            // effect.
            this.tbcTab_Selected(this, new TabControlEventArgs(this.tbcTab.SelectedTab, 0, TabControlAction.Selected));
        }

        /// <summary>
        /// The Status page loads directly. The other pages pass the nested tab control's currently
        /// selected sub-tab to that tab control's handler, so returning to a top tab reloads
        /// whichever method sub-tab was last shown there.
        /// </summary>
        private void tbcTab_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (e.Action == TabControlAction.Selected)
                {
                    if (e.TabPage == this.tbpStatus)
                    {
                        this.ctlStatus.LoadData(TrustedStorageMode.UserStore);
                    }
                    else if (e.TabPage == this.tbpActivate)
                    {
                        this.tbcActivateLicense_Selected(this, new TabControlEventArgs(this.tbcActivateLicense.SelectedTab, 0, TabControlAction.Selected));
                    }
                    else if (e.TabPage == this.tbpReturnLicense)
                    {
                        this.tbcReturnLicense_Selected(this, new TabControlEventArgs(this.tbcReturnLicense.SelectedTab, 0, TabControlAction.Selected));
                    }
                    else if (e.TabPage == this.tbpRepairLicense)
                    {
                        this.tbcRepairLicense_Selected(this, new TabControlEventArgs(this.tbcRepairLicense.SelectedTab, 0, TabControlAction.Selected));
                    }
                }
            }
            catch (Exception exception)
            {
                // Catching here keeps a failed load from escaping the event handler; the user sees
                // a dialog instead.
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Licensing error"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Text is appended with no separator, so callers must supply their own line breaks.
        /// </summary>
        internal void ctlShortCodeRepair_UpdateStatus(string status)
        {
            try
            {
                this.txtStatus.Text += status;
                // Repaints at once, so messages appear even while the raising control is still
                // busy on the UI thread.
                this.txtStatus.Refresh();
                // Moves the caret to the end of the text so that ScrollToCaret brings the newest
                // message into view.
                this.txtStatus.SelectionStart = this.txtStatus.TextLength + 1;
                this.txtStatus.ScrollToCaret();
            }
            catch (Exception exception)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Licensing error"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        internal void ctlShortCodeRepair_ClearStatus()
        {
            // Empties the shared log for every control, not just the one that raised the event.
            this.txtStatus.Text = "";
            this.txtStatus.Refresh();
        }

        /// <summary>
        /// Each sub-tab loads only its own control from the user store; a page that matches none of
        /// the three does nothing.
        /// </summary>
        private void tbcActivateLicense_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (e.Action == TabControlAction.Selected)
                {
                    if (e.TabPage == this.tbpLicenseActivateFile)
                    {
                        this.ctlFileActivate.LoadData(TrustedStorageMode.UserStore);
                    }
                    else if (e.TabPage == this.tbpLicenseActivateWeb)
                    {
                        this.ctlWebActivate.LoadData(TrustedStorageMode.UserStore);
                    }
                    else if (e.TabPage == this.tbpLicenseActivateShortCode)
                    {
                        this.ctlShortCodeActivate.LoadData(TrustedStorageMode.UserStore);
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Licensing error"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void tbcReturnLicense_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (e.Action == TabControlAction.Selected)
                {
                    if (e.TabPage == this.tbpLicenseReturnFile)
                    {
                        this.ctlFileReturn.LoadData(TrustedStorageMode.UserStore);
                    }
                    else if (e.TabPage == this.tbpLicenseReturnWeb)
                    {
                        this.ctlWebReturn.LoadData(TrustedStorageMode.UserStore);
                    }
                    else if (e.TabPage == this.tbpLicenseReturnShortCode)
                    {
                        // Return and repair use the same short-code control type; the return page
                        // passes false here and the repair page passes true.
                        this.ctlShortCodeReturn.LoadData(false, TrustedStorageMode.UserStore);
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Licensing error"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void tbcRepairLicense_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (e.Action == TabControlAction.Selected)
                {
                    if (e.TabPage == this.tbpLicenseRepairFile)
                    {
                        this.ctlFileRepair.LoadData(TrustedStorageMode.UserStore);
                    }
                    else if (e.TabPage == this.tbpLicenseRepairWeb)
                    {
                        this.ctlWebRepair.LoadData(TrustedStorageMode.UserStore);
                    }
                    else if (e.TabPage == this.tbpLicenseRepairShortCode)
                    {
                        this.ctlShortCodeRepair.LoadData(true, TrustedStorageMode.UserStore);
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Licensing error"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The Close button always reports OK to a ShowDialog caller, whatever the pages did.
            this.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Handles F1 and similar requests by opening the same help page the title-bar button does.
        /// </summary>
        private void LicenseActivateForm_HelpRequested(object sender, HelpEventArgs e)
        {
            HelpLauncher.ShowHelp("Licensing_Configuration.htm");
        }

        private void LicenseActivateForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the form from entering its own help mode, so one click on the
            // title-bar help button opens the page directly.
            e.Cancel = true;
            HelpLauncher.ShowHelp("Licensing_Configuration.htm");
        }
    }
}
