/*
 * A modal dialog that either borrows a licence from the server named at construction until a
 * chosen date, or returns a borrowed one early, depending on the page it is given. The Load
 * handler translates the texts and, for RETURN, hides the date row. Each click of the action
 * button calls the matching ActivationContext method, keeps whether it succeeded and appends its
 * message to the status box. Closing turns that last result into OK or Cancel.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppActivation
{
    /// <summary>
    /// Borrows a licence from the licence server for use away from the network, or returns a
    /// borrowed licence early. ShowDialog returns OK only when the request succeeded.
    /// </summary>
    public class LicenseBorrowForm : Form
    {
        public enum PageIdentifier
        {
            BORROW,
            RETURN
        }

        private IContainer components;

        private Label serverLabel;

        private Label untilLabel;

        private DateTimePicker untilDate;

        private Button actionButton;

        private TextBox txtStatus;

        private Button btnClose;

        private string licenseServerSpec;

        private LicenseBorrowForm.PageIdentifier pageIdentifier;

        /// <summary>
        /// Holds only the result of the latest click; a failed retry after a success closes with
        /// Cancel.
        /// </summary>
        private bool succeeded;

        internal LicenseBorrowForm(string licenseServerSpec, LicenseBorrowForm.PageIdentifier pageIdentifier)
        {
            this.InitializeComponent();
            this.licenseServerSpec = licenseServerSpec;
            this.pageIdentifier = pageIdentifier;
            // Runs after InitializeComponent so the controls already exist when it is applied.
            Service.SetFormLanguage(this, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.serverLabel = new Label();
            this.untilLabel = new Label();
            this.untilDate = new DateTimePicker();
            this.actionButton = new Button();
            this.txtStatus = new TextBox();
            this.btnClose = new Button();
            base.SuspendLayout();
            this.serverLabel.Location = new Point(12, 15);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new Size(420, 20);
            this.serverLabel.TabIndex = 0;
            this.serverLabel.Text = "License server:";
            this.untilLabel.Location = new Point(12, 45);
            this.untilLabel.Name = "untilLabel";
            this.untilLabel.Size = new Size(100, 20);
            this.untilLabel.TabIndex = 1;
            this.untilLabel.Text = "Borrow until:";
            this.untilDate.Location = new Point(118, 42);
            this.untilDate.Name = "untilDate";
            this.untilDate.Size = new Size(200, 20);
            this.untilDate.TabIndex = 2;
            this.actionButton.Location = new Point(332, 41);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new Size(100, 23);
            this.actionButton.TabIndex = 3;
            this.actionButton.Text = "Borrow";
            this.actionButton.UseVisualStyleBackColor = true;
            this.actionButton.Click += new EventHandler(this.actionButton_Click);
            this.txtStatus.Location = new Point(12, 75);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.ScrollBars = ScrollBars.Vertical;
            this.txtStatus.Size = new Size(420, 100);
            this.txtStatus.TabIndex = 4;
            this.btnClose.Location = new Point(357, 185);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnClose;
            base.ClientSize = new Size(444, 220);
            base.Controls.Add(this.serverLabel);
            base.Controls.Add(this.untilLabel);
            base.Controls.Add(this.untilDate);
            base.Controls.Add(this.actionButton);
            base.Controls.Add(this.txtStatus);
            base.Controls.Add(this.btnClose);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "LicenseBorrowForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Borrow License";
            base.Load += new EventHandler(this.LicenseBorrowForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void LicenseBorrowForm_Load(object sender, EventArgs e)
        {
            this.serverLabel.Text = Translator.Translate("License server:") + " " + this.licenseServerSpec;
            // The borrow period starts at one week; it can only end in the future.
            this.untilDate.MinDate = DateTime.Today.AddDays(1);
            this.untilDate.Value = DateTime.Today.AddDays(7);
            // For RETURN only the title, the button text and the date row change; the server label
            // stays as set above.
            if (this.pageIdentifier == LicenseBorrowForm.PageIdentifier.RETURN)
            {
                this.Text = Translator.Translate("Return Borrowed License");
                this.actionButton.Text = Translator.Translate("Return");
                this.untilLabel.Visible = false;
                this.untilDate.Visible = false;
            }
        }

        private void actionButton_Click(object sender, EventArgs e)
        {
            string message;
            if (this.pageIdentifier == LicenseBorrowForm.PageIdentifier.BORROW)
            {
                this.succeeded = ActivationContext.BorrowLicense(this.licenseServerSpec, this.untilDate.Value, out message);
            }
            else
            {
                this.succeeded = ActivationContext.ReturnBorrowedLicense(this.licenseServerSpec, out message);
            }
            // Messages pile up through +=, so earlier results stay visible; putting the caret at
            // the end and scrolling keeps the newest text in view.
            this.txtStatus.Text += message;
            this.txtStatus.SelectionStart = this.txtStatus.TextLength;
            this.txtStatus.ScrollToCaret();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = this.succeeded ? DialogResult.OK : DialogResult.Cancel;
            base.Close();
        }
    }
}
