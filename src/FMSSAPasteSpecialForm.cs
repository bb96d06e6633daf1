/*
 * Modal dialog that asks whether an FMECA or SSA paste special should apply to all linked
 * sub-projects or only to the selected item. On load it sets the title and message for the
 * analysis kind, then checks the primary tree selection against the model to decide whether the
 * "selected only" option is offered. OK copies the radio choice into the public pasteScope field
 * and closes the form with DialogResult.OK, while Cancel closes it through the button's own
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal class FMSSAPasteSpecialForm : System.Windows.Forms.Form 
{
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.Button cancel;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.RadioButton pasteAll;
	private System.Windows.Forms.RadioButton pasteSelected;
	private System.Windows.Forms.TextBox message;
	/// <summary>
	/// Result for the caller; it is written only by okButton_Click, so after Cancel it keeps its
	/// default of None.
	/// </summary>
	public FMSSAPasteSpecialForm.PasteScope pasteScope;
	private FMSSAPasteSpecialForm.AnalysisKind analysisKind;
	private FaultTreeModel model;

	public FMSSAPasteSpecialForm(FaultTreeModel model, 
		FMSSAPasteSpecialForm.AnalysisKind analysisKind)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		this.model = model;
		this.analysisKind = analysisKind;
	}

	private void FMSSAPasteSpecialForm_Load(object sender, System.EventArgs e)
	{
		this.UpdateControls(0);
	}

	/// <summary>
	/// Section 0 sets the kind-specific texts and then runs the selection check; section 1 runs
	/// only the selection check.
	/// </summary>
	private void UpdateControls(int section)
	{
		if (section == 0)
		{
			if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Fmeca)
			{
				this.Text = "FMECA Paste Special";
			}
			else
			{
				if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Ssa)
				{
					this.Text = "SSA Paste Special";
				}
			}

			if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Fmeca)
			{
				this.message.Text = "The paste special operation replaces the FMECA structure below linked blocks with the FMECA structure from the sub-project";
			}
			else
			{
				if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Ssa)
				{
					this.message.Text = "The paste special operation replaces the SSA structure below linked functions with the SSA structure from the sub-project";
				}
			}

		}
		if (section == 0 || section == 1)
		{
			bool selectedIsLinked = false;
			// The index bounds checks below guard the model lookups against an empty selection
			// (-1) or an index beyond the current collection.
			ObjectSlot selection = TreeViewBuilder.GetPrimarySelection();
			if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Fmeca)
			{
				if (selection.Kind == FaultTreeModel.ObjectType.FMBLOCK && selection.Index > -1 && 
					selection.Index < this.model.FmBlockCount())
				{
					ModelData block = this.model.GetFmBlock(
						selection.Index);
					if (block.IsFlagged)
					{
						selectedIsLinked = true;
					}
				}
			}
			if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Ssa)
			{
				if (selection.Kind == FaultTreeModel.ObjectType.SSAFUNCTION && selection.Index > -1 && 
					selection.Index < this.model.SsaFunctionCount())
				{
					ModelNodeData function = this.model.GetSsaFunction(
						selection.Index);
					// For SSA, a function counts as linked when IsSelected is true; FMECA blocks
					// use IsFlagged instead.
					if (function.IsSelected)
					{
						selectedIsLinked = true;
					}
				}
			}
			if (selectedIsLinked)
			{
				this.pasteSelected.Checked = true;
			}
			else
			{
				// The option is hidden rather than disabled, and All is forced, so OK can only
				// produce All when the selection is not linked.
				this.pasteSelected.Visible = false;
				this.pasteAll.Checked = true;
			}

		}
	}

	private void FMSSAPasteSpecialForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Fmeca)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Subproject.htm");
		}
		else
		{
			if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Ssa)
			{
				HelpLauncher.ShowHelp("Properties_SSAFunction.htm");
			}
		}

	}

	private void FMSSAPasteSpecialForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// Cancelling stops the default help-cursor mode, so the title-bar help button opens the
		// topic at once, like F1 through HelpRequested.
		e.Cancel = true;
		if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Fmeca)
		{
			HelpLauncher.ShowHelp("FM_Block_Form_Subproject.htm");
		}
		else
		{
			if (this.analysisKind == FMSSAPasteSpecialForm.AnalysisKind.Ssa)
			{
				HelpLauncher.ShowHelp("Properties_SSAFunction.htm");
			}
		}

	}

	private void okButton_Click(object sender, System.EventArgs e)
	{
		if (this.pasteSelected.Checked)
		{
			this.pasteScope = FMSSAPasteSpecialForm.PasteScope.Selected;
		}
		else
		{
			this.pasteScope = FMSSAPasteSpecialForm.PasteScope.All;
		}

		// Setting DialogResult on a form shown modally closes it.
		DialogResult = DialogResult.OK;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && (components != null) )
			components.Dispose();
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.pasteAll = new System.Windows.Forms.RadioButton();
		this.pasteSelected = new System.Windows.Forms.RadioButton();
		this.message = new System.Windows.Forms.TextBox();
		this.SuspendLayout();
		// 
		// cancel
		// 
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(216, 156);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 4;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// okButton
		// 
		this.okButton.Location = new System.Drawing.Point(134, 156);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 3;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// pasteAll
		// 
		this.pasteAll.AutoSize = true;
		this.pasteAll.Location = new System.Drawing.Point(56, 28);
		this.pasteAll.Name = "pasteAll";
		this.pasteAll.Size = new System.Drawing.Size(156, 17);
		this.pasteAll.TabIndex = 0;
		this.pasteAll.TabStop = true;
		this.pasteAll.Text = "Paste all linked sub-projects";
		this.pasteAll.UseVisualStyleBackColor = true;
		// 
		// pasteSelected
		// 
		this.pasteSelected.AutoSize = true;
		this.pasteSelected.Location = new System.Drawing.Point(56, 51);
		this.pasteSelected.Name = "pasteSelected";
		this.pasteSelected.Size = new System.Drawing.Size(213, 17);
		this.pasteSelected.TabIndex = 1;
		this.pasteSelected.TabStop = true;
		this.pasteSelected.Text = "Paste sub-project to selected block only";
		this.pasteSelected.UseVisualStyleBackColor = true;
		// 
		// message
		// 
		this.message.Enabled = false;
		this.message.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
		this.message.Location = new System.Drawing.Point(12, 89);
		this.message.Multiline = true;
		this.message.Name = "message";
		this.message.Size = new System.Drawing.Size(278, 51);
		this.message.TabIndex = 2;
		this.message.Text = "The paste special operation replaces the structure below linked blocks with the st" +
			"ructure from the sub-project";
		this.message.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		// 
		// FMSSAPasteSpecialForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(303, 191);
		this.Controls.Add(this.message);
		this.Controls.Add(this.pasteSelected);
		this.Controls.Add(this.pasteAll);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.okButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "FMSSAPasteSpecialForm";
		this.ShowIcon = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "FMECA/SSA Paste Special";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FMSSAPasteSpecialForm_HelpButtonClicked);
		this.Load += new System.EventHandler(this.FMSSAPasteSpecialForm_Load);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FMSSAPasteSpecialForm_HelpRequested);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

	/// <summary>
	/// Selects the title, message, help topic and which model collection the selection is checked
	/// against.
	/// </summary>
	public enum AnalysisKind
	{
		Fmeca,
		Ssa,

	}

	/// <summary>
	/// None is the default value of pasteScope before OK is clicked.
	/// </summary>
	public enum PasteScope
	{
		None,
		All,
		Selected,

	}

}
