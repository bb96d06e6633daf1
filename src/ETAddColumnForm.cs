/*
 * Asks how a new event-tree column should connect, offering four radio buttons that match the
 * ConnectionBranch values. The public SelectedBranch field is both input and result: it defaults
 * to FailureSuccessBranches in the constructor, and a caller may set it before showing the form.
 * On load, UpdateControls checks the matching radio button, and OK writes the checked choice back.
 * Cancel closes through the button's own DialogResult and leaves SelectedBranch unchanged.
 */
using Calbezo.Reporting;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal class ETAddColumnForm : Form
{
    /// <summary>
    /// Read by the caller after OK; set it before the form loads to preselect a choice.
    /// </summary>
    public ConnectionBranch SelectedBranch;
    private IContainer components;
    private RadioButton nullBranch;
    private Button cancel;
    private Button okButton;
    private RadioButton failureBranch;
    private RadioButton successBranch;
    private RadioButton failureSuccessBranches;

    public ETAddColumnForm()
    {
        this.InitializeComponent();
        Service.SetFormLanguage(this, false);
        this.SelectedBranch = ConnectionBranch.FailureSuccessBranches;
    }

    private void ETAddColumnForm_Load(object sender, EventArgs e)
    {
        this.UpdateControls(0);
    }

    /// <summary>
    /// Part 0 or 1 syncs the radio buttons from SelectedBranch, and other values do nothing. Each
    /// button is set explicitly, so exactly one ends up checked for any defined enum value.
    /// </summary>
    private void UpdateControls(int part)
    {
        if (part == 0 || part == 1)
        {
            if (this.SelectedBranch == ConnectionBranch.NullBranch)
            {
                this.nullBranch.Checked = true;
            }
            else
            {
                this.nullBranch.Checked = false;
            }
            if (this.SelectedBranch == ConnectionBranch.FailureBranch)
            {
                this.failureBranch.Checked = true;
            }
            else
            {
                this.failureBranch.Checked = false;
            }
            if (this.SelectedBranch == ConnectionBranch.SuccessBranch)
            {
                this.successBranch.Checked = true;
            }
            else
            {
                this.successBranch.Checked = false;
            }
            if (this.SelectedBranch == ConnectionBranch.FailureSuccessBranches)
            {
                this.failureSuccessBranches.Checked = true;
            }
            else
            {
                this.failureSuccessBranches.Checked = false;
            }
        }
    }

    private void okButton_Click(object sender, EventArgs e)
    {
        if (this.nullBranch.Checked)
        {
            this.SelectedBranch = ConnectionBranch.NullBranch;
        }
        else if (this.failureBranch.Checked)
        {
            this.SelectedBranch = ConnectionBranch.FailureBranch;
        }
        else if (this.successBranch.Checked)
        {
            this.SelectedBranch = ConnectionBranch.SuccessBranch;
        }
        else
        {
            // Covers both the failureSuccessBranches button and the case where no button is
            // checked, so the result is never left unset.
            this.SelectedBranch = ConnectionBranch.FailureSuccessBranches;
        }
        base.DialogResult = DialogResult.OK;
    }

    private void ETAddColumnForm_HelpRequested(object sender, HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("ET_Add_Column_Form.htm");
    }

    private void ETAddColumnForm_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        e.Cancel = true;
        HelpLauncher.ShowHelp("ET_Add_Column_Form.htm");
    }

    protected override void Dispose(bool disposing)
    {
        if ((disposing && (this.components != null)))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.nullBranch = new RadioButton();
        this.cancel = new Button();
        this.okButton = new Button();
        this.failureBranch = new RadioButton();
        this.successBranch = new RadioButton();
        this.failureSuccessBranches = new RadioButton();
        base.SuspendLayout();
        this.nullBranch.AutoSize = true;
        this.nullBranch.Location = new Point(43, 0x1f);
        this.nullBranch.Name = "nullBranch";
        this.nullBranch.Size = new Size(0xb8, 0x11);
        this.nullBranch.TabIndex = 0;
        this.nullBranch.TabStop = true;
        this.nullBranch.Text = "Connect with single NULL branch";
        this.nullBranch.UseVisualStyleBackColor = true;
        this.cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.cancel.DialogResult = DialogResult.Cancel;
        this.cancel.Location = new Point(0xf8, 0x97);
        this.cancel.Name = "cancel";
        this.cancel.Size = new Size(0x4b, 0x17);
        this.cancel.TabIndex = 5;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.Location = new Point(0xa7, 0x97);
        this.okButton.Name = "ok";
        this.okButton.Size = new Size(0x4b, 0x17);
        this.okButton.TabIndex = 4;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new EventHandler(this.okButton_Click);
        this.failureBranch.AutoSize = true;
        this.failureBranch.Location = new Point(0x2b, 0x36);
        this.failureBranch.Name = "failureBranch";
        this.failureBranch.Size = new Size(0xc9, 0x11);
        this.failureBranch.TabIndex = 1;
        this.failureBranch.TabStop = true;
        this.failureBranch.Text = "Connect with single FAILURE branch";
        this.failureBranch.UseVisualStyleBackColor = true;
        this.successBranch.AutoSize = true;
        this.successBranch.Location = new Point(0x2b, 0x4d);
        this.successBranch.Name = "successBranch";
        this.successBranch.Size = new Size(0xce, 0x11);
        this.successBranch.TabIndex = 2;
        this.successBranch.TabStop = true;
        this.successBranch.Text = "Connect with single SUCCESS branch";
        this.successBranch.UseVisualStyleBackColor = true;
        this.failureSuccessBranches.AutoSize = true;
        this.failureSuccessBranches.Location = new Point(0x2b, 100);
        this.failureSuccessBranches.Name = "failureSuccessBranches";
        this.failureSuccessBranches.Size = new Size(0x100, 0x11);
        this.failureSuccessBranches.TabIndex = 3;
        this.failureSuccessBranches.TabStop = true;
        this.failureSuccessBranches.Text = "Connect with FAILURE and SUCCESS branches";
        this.failureSuccessBranches.UseVisualStyleBackColor = true;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x14f, 0xba);
        base.Controls.Add(this.failureSuccessBranches);
        base.Controls.Add(this.successBranch);
        base.Controls.Add(this.failureBranch);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.okButton);
        base.Controls.Add(this.nullBranch);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.HelpButton = true;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "ETAddColumnForm";
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Add Column";
        base.HelpButtonClicked += new CancelEventHandler(this.ETAddColumnForm_HelpButtonClicked);
        base.Load += new EventHandler(this.ETAddColumnForm_Load);
        base.HelpRequested += new HelpEventHandler(this.ETAddColumnForm_HelpRequested);
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// Values run 0 to 3 in declaration order. The last one means both a failure and a success
    /// branch are added.
    /// </summary>
    public enum ConnectionBranch
    {
        NullBranch,
        FailureBranch,
        SuccessBranch,
        FailureSuccessBranches
    }
}
