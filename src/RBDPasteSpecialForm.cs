/*
 * Asks how read-only RBD blocks are pasted and returns the answer in ConvertToRepeatBlocks. The
 * caller can call the static CanPasteSpecial first to learn whether the dialog applies. It does
 * this by scanning the source model's blocks and then its repeat blocks. The repeat choice is
 * checked when the dialog opens, so pressing OK without a change asks for repeats.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Dialog asking whether the read-only blocks of an RBD paste into the same model are pasted as
/// new blocks or as repeat blocks of the blocks they were copied from; the answer is read from
/// ConvertToRepeatBlocks after OK.
/// </summary>
internal class RBDPasteSpecialForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Button cancel;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.RadioButton pasteBlocks;
	private System.Windows.Forms.RadioButton pasteRepeats;
	private FaultTreeModel model;

	/// <summary>
	/// Stays false until OK is pressed with the repeat block choice checked.
	/// </summary>
	public bool ConvertToRepeatBlocks;

	public RBDPasteSpecialForm(FaultTreeModel source)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = source;
		this.pasteRepeats.Checked = true;
	}

	/// <summary>
	/// True when the clipboard holds a read-only block of source, copied itself or through one of
	/// its repeat blocks; PasteBlock turns only such blocks into repeats.
	/// </summary>
	public static bool CanPasteSpecial(FaultTreeModel source)
	{
		// An element block that is read-only itself is enough.
		for (int i = 0; i < source.RbdBlockCount(); i++)
		{
			ComponentRecord block = source.GetRbdBlock(i);
			if (block.Kind == FaultTreeModel.ItemKind.Element && block.IsReadOnly)
			{
				return true;
			}
		}
		// A repeat block counts when it is an element and the block its ParentId points to is
		// read-only.
		for (int j = 0; j < source.RbdRepeatBlockCount(); j++)
		{
			SeriesItem repeat = source.GetRbdRepeatBlock(j);
			if (repeat.State == FaultTreeModel.ItemKind.Element && source.GetRbdBlock(repeat.ParentId).IsReadOnly)
			{
				return true;
			}
		}
		// Also reached when both lists are empty.
		return false;
	}

	private void okButton_Click(object sender, System.EventArgs e)
	{
		// Only this handler sets the field, so Cancel leaves it false.
		this.ConvertToRepeatBlocks = this.pasteRepeats.Checked;
		DialogResult = DialogResult.OK;
	}

	private void RBDPasteSpecialForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("Paste_Special_Form.htm");
	}

	private void RBDPasteSpecialForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		e.Cancel = true;
		HelpLauncher.ShowHelp("Paste_Special_Form.htm");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
			components.Dispose();
		base.Dispose(disposing);
	}

	/// <summary>
	/// OK has no DialogResult of its own. Its Click handler records the choice and then closes the
	/// dialog.
	/// </summary>
	private void InitializeComponent()
	{
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.pasteBlocks = new System.Windows.Forms.RadioButton();
		this.pasteRepeats = new System.Windows.Forms.RadioButton();
		this.SuspendLayout();
		// 
		// cancel
		// 
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(216, 96);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 3;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// okButton
		// 
		this.okButton.Location = new System.Drawing.Point(134, 96);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 2;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// pasteBlocks
		// 
		this.pasteBlocks.AutoSize = true;
		this.pasteBlocks.Location = new System.Drawing.Point(24, 24);
		this.pasteBlocks.Name = "pasteBlocks";
		this.pasteBlocks.Size = new System.Drawing.Size(180, 17);
		this.pasteBlocks.TabIndex = 0;
		this.pasteBlocks.TabStop = true;
		this.pasteBlocks.Text = "Paste read-only blocks as new blocks";
		this.pasteBlocks.UseVisualStyleBackColor = true;
		// 
		// pasteRepeats
		// 
		this.pasteRepeats.AutoSize = true;
		this.pasteRepeats.Location = new System.Drawing.Point(24, 51);
		this.pasteRepeats.Name = "pasteRepeats";
		this.pasteRepeats.Size = new System.Drawing.Size(190, 17);
		this.pasteRepeats.TabIndex = 1;
		this.pasteRepeats.TabStop = true;
		this.pasteRepeats.Text = "Paste read-only blocks as repeat blocks";
		this.pasteRepeats.UseVisualStyleBackColor = true;
		// 
		// RBDPasteSpecialForm
		// 
		this.AcceptButton = this.okButton;
		this.CancelButton = this.cancel;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(303, 131);
		this.Controls.Add(this.pasteRepeats);
		this.Controls.Add(this.pasteBlocks);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.okButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "RBDPasteSpecialForm";
		this.ShowIcon = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "RBD Paste Special";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RBDPasteSpecialForm_HelpButtonClicked);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RBDPasteSpecialForm_HelpRequested);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
