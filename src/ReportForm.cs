/*
 * Runs the Report Options dialog. It edits report settings held in an ApplicationSettings object,
 * and the page ordering of RBD blocks, fault tree gates, event tree branches and Markov models. On
 * load, UpdateControls(0) removes the tabs that do not belong to the active module, copies each
 * object's current rank into a second field, computes a sort order, and fills every list, radio
 * group, box and combo. Event handlers pass a section number to UpdateControls so only the part
 * they affect is refreshed. The isUpdating flag keeps the ordering handlers from reacting to
 * changes UpdateControls makes itself. Ordering choices and move swaps change the model and
 * project objects at once, while OK copies the General tab values into settings and closes only if
 * they validate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ReliabilityWorkbench;

/// <summary>
/// Modal dialog with a fixed border, centred on its parent and hidden from the taskbar. Cancel
/// closes through its DialogResult. OK closes only when okButton_Click sets the result after
/// validation.
/// </summary>
internal class ReportForm : System.Windows.Forms.Form
{
	/// <summary>
	/// InitializeComponent never assigns this container, so the null check in Dispose is what lets
	/// disposal pass over it.
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Starts with six pages. UpdateControls(0) removes the ones the active module does not use, so
	/// the help handlers can only match pages that are still present.
	/// </summary>
	private System.Windows.Forms.TabControl tabControl;

	private System.Windows.Forms.TabPage rbdTab;

	private System.Windows.Forms.TabPage ftTab;

	private System.Windows.Forms.Button cancel;

	/// <summary>
	/// Has no DialogResult of its own, unlike cancel, so pressing it leaves the dialog open unless
	/// okButton_Click sets the result.
	/// </summary>
	private System.Windows.Forms.Button okButton;
	/// <summary>
	/// Lists RBD blocks with the MinIndex rank in the first column. Each item's Tag holds the
	/// ObjectSlot that the move and select handlers use to reach the block in the current project.
	/// </summary>
	private System.Windows.Forms.ListView blockList;
	private System.Windows.Forms.Button rbdSelectAllButton;
	private System.Windows.Forms.Button rbdMoveDownButton;
	private System.Windows.Forms.Button rbdMoveUpButton;
	/// <summary>
	/// General page shared by the RBD, fault tree, event tree and Markov reports. It is removed
	/// when the FMECA module is active.
	/// </summary>
	private System.Windows.Forms.TabPage rbdftetmkvGeneralTab;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox startPage;
	private System.Windows.Forms.RadioButton visibleOnly;
	private System.Windows.Forms.RadioButton visibleBelow;
	private System.Windows.Forms.RadioButton allPages;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.RadioButton rotate270;
	private System.Windows.Forms.RadioButton rotate90;
	private System.Windows.Forms.RadioButton noRotation;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.TextBox lineWidth;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.TextBox maxRBDSymbolSize;
	private System.Windows.Forms.CheckBox noFTRepeat;
	private System.Windows.Forms.CheckBox colorDiagrams;
	private System.Windows.Forms.CheckBox showPageNumbers;
	private System.Windows.Forms.CheckBox showHyperLinkSymbols;
	private System.Windows.Forms.CheckBox showNoteSymbols;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.TextBox maxFTSymbolSize;
	/// <summary>
	/// Lists fault tree gates ranked by LogicGate.Index, tagged with ObjectSlots in the same way as
	/// blockList.
	/// </summary>
	private System.Windows.Forms.ListView gateList;
	private System.Windows.Forms.RadioButton rbdOrderUser;
	private System.Windows.Forms.RadioButton rbdOrderId;
	private System.Windows.Forms.RadioButton rbdOrderHierarchy;
	private System.Windows.Forms.RadioButton ftOrderUser;
	private System.Windows.Forms.RadioButton ftOrderId;
	private System.Windows.Forms.RadioButton ftOrderHierarchy;
	private System.Windows.Forms.Button ftSelectAllButton;
	private System.Windows.Forms.Button ftMoveDownButton;
	private System.Windows.Forms.Button ftMoveUpButton;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.TextBox pageWidth;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.TextBox pageHeight;
	private System.Windows.Forms.TabPage etTab;
	private System.Windows.Forms.TabPage markovTab;
	private System.Windows.Forms.RadioButton etOrderUser;
	private System.Windows.Forms.RadioButton etOrderID;
	private System.Windows.Forms.RadioButton etOrderHierarchy;
	private System.Windows.Forms.Button etMoveDownButton;
	private System.Windows.Forms.Button etMoveUpButton;
	/// <summary>
	/// Lists event tree branches ranked by EventNode.SourceIndex, tagged with ObjectSlots in the
	/// same way as blockList.
	/// </summary>
	private System.Windows.Forms.ListView branchList;
	private System.Windows.Forms.RadioButton markovOrderUser;
	private System.Windows.Forms.RadioButton markovOrderID;
	private System.Windows.Forms.RadioButton markovOrderHierarchy;
	/// <summary>
	/// Moves selected Markov rows down through button11_Click, while button12 moves them up through
	/// button12_Click.
	/// </summary>
	private System.Windows.Forms.Button button11;
	private System.Windows.Forms.Button button12;
	/// <summary>
	/// Lists Markov models ranked by PageRank. In section 17 UpdateControls enables or disables the
	/// list itself, not the move buttons.
	/// </summary>
	private System.Windows.Forms.ListView markovModelList;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.TextBox maxMarkovSymbolSize;
	/// <summary>
	/// General page for the FMECA report. It is the only page kept when the FMECA module is active.
	/// </summary>
	private System.Windows.Forms.TabPage fmGeneralTab;
	private System.Windows.Forms.CheckBox fmPrintNone;
	private System.Windows.Forms.Label label9;
	/// <summary>
	/// The six identification combos are filled in enum order, so a combo's SelectedIndex and the
	/// stored mode value match one to one.
	/// </summary>
	private System.Windows.Forms.ComboBox severityIdentification;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.ComboBox rootContributorsIdentification;
	private System.Windows.Forms.Label label12;
	private System.Windows.Forms.ComboBox immediateContributorsIdentification;
	private System.Windows.Forms.Label label11;
	private System.Windows.Forms.ComboBox endEffectsIdentification;
	private System.Windows.Forms.Label label10;
	private System.Windows.Forms.ComboBox nextLevelEffectsIdentification;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.ComboBox immediateEffectsIdentification;
	/// <summary>
	/// Read back with surrounding whitespace removed when OK is pressed.
	/// </summary>
	private System.Windows.Forms.TextBox fmIdDelimiter;
	private System.Windows.Forms.Label label14;
	private System.Windows.Forms.CheckBox disableDependencyCalcs;
	private System.Windows.Forms.CheckBox disablePdfPageLinks;

	/// <summary>
	/// Caller's settings object. UpdateControls reads from it and okButton_Click writes into it
	/// directly, before validation.
	/// </summary>
	private ReliabilityWorkbench.ApplicationSettings settings;

	/// <summary>
	/// Supplies the four page orderings the dialog edits and the ReplaceOnImport flag. The listed
	/// objects themselves come from StartupManager.GetCurrentProject().
	/// </summary>
	private FaultTreeModel model;

	/// <summary>
	/// True while UpdateControls runs. The ordering CheckedChanged handlers return at once while it
	/// is set, so radio buttons set from the model do not write back into the model.
	/// </summary>
	private bool isUpdating;

	/// <summary>
	/// Disposes the component container only for an explicit dispose, then lets the base form
	/// release the controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates every control, sets its layout and tab order, and wires the event handlers, with
	/// layout suspended until all children are added. All six tab pages are added here and stay
	/// until UpdateControls(0) removes some. Each ordering radio group sends its three
	/// CheckedChanged events to one shared handler.
	/// </summary>
	private void InitializeComponent()
	{
		this.tabControl = new System.Windows.Forms.TabControl();
		this.fmGeneralTab = new System.Windows.Forms.TabPage();
		this.fmIdDelimiter = new System.Windows.Forms.TextBox();
		this.label14 = new System.Windows.Forms.Label();
		this.label13 = new System.Windows.Forms.Label();
		this.rootContributorsIdentification = new System.Windows.Forms.ComboBox();
		this.label12 = new System.Windows.Forms.Label();
		this.immediateContributorsIdentification = new System.Windows.Forms.ComboBox();
		this.label11 = new System.Windows.Forms.Label();
		this.endEffectsIdentification = new System.Windows.Forms.ComboBox();
		this.label10 = new System.Windows.Forms.Label();
		this.nextLevelEffectsIdentification = new System.Windows.Forms.ComboBox();
		this.label8 = new System.Windows.Forms.Label();
		this.immediateEffectsIdentification = new System.Windows.Forms.ComboBox();
		this.label9 = new System.Windows.Forms.Label();
		this.severityIdentification = new System.Windows.Forms.ComboBox();
		this.fmPrintNone = new System.Windows.Forms.CheckBox();
		this.rbdftetmkvGeneralTab = new System.Windows.Forms.TabPage();
		this.disableDependencyCalcs = new System.Windows.Forms.CheckBox();
		this.label7 = new System.Windows.Forms.Label();
		this.maxMarkovSymbolSize = new System.Windows.Forms.TextBox();
		this.label6 = new System.Windows.Forms.Label();
		this.pageHeight = new System.Windows.Forms.TextBox();
		this.label4 = new System.Windows.Forms.Label();
		this.pageWidth = new System.Windows.Forms.TextBox();
		this.label5 = new System.Windows.Forms.Label();
		this.maxFTSymbolSize = new System.Windows.Forms.TextBox();
		this.noFTRepeat = new System.Windows.Forms.CheckBox();
		this.colorDiagrams = new System.Windows.Forms.CheckBox();
		this.showPageNumbers = new System.Windows.Forms.CheckBox();
		this.showHyperLinkSymbols = new System.Windows.Forms.CheckBox();
		this.showNoteSymbols = new System.Windows.Forms.CheckBox();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.rotate270 = new System.Windows.Forms.RadioButton();
		this.rotate90 = new System.Windows.Forms.RadioButton();
		this.noRotation = new System.Windows.Forms.RadioButton();
		this.label3 = new System.Windows.Forms.Label();
		this.lineWidth = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.maxRBDSymbolSize = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.startPage = new System.Windows.Forms.TextBox();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.visibleOnly = new System.Windows.Forms.RadioButton();
		this.visibleBelow = new System.Windows.Forms.RadioButton();
		this.allPages = new System.Windows.Forms.RadioButton();
		this.rbdTab = new System.Windows.Forms.TabPage();
		this.rbdOrderUser = new System.Windows.Forms.RadioButton();
		this.rbdOrderId = new System.Windows.Forms.RadioButton();
		this.rbdOrderHierarchy = new System.Windows.Forms.RadioButton();
		this.rbdSelectAllButton = new System.Windows.Forms.Button();
		this.rbdMoveDownButton = new System.Windows.Forms.Button();
		this.rbdMoveUpButton = new System.Windows.Forms.Button();
		this.blockList = new System.Windows.Forms.ListView();
		this.ftTab = new System.Windows.Forms.TabPage();
		this.ftOrderUser = new System.Windows.Forms.RadioButton();
		this.ftOrderId = new System.Windows.Forms.RadioButton();
		this.ftOrderHierarchy = new System.Windows.Forms.RadioButton();
		this.ftSelectAllButton = new System.Windows.Forms.Button();
		this.ftMoveDownButton = new System.Windows.Forms.Button();
		this.ftMoveUpButton = new System.Windows.Forms.Button();
		this.gateList = new System.Windows.Forms.ListView();
		this.etTab = new System.Windows.Forms.TabPage();
		this.etOrderUser = new System.Windows.Forms.RadioButton();
		this.etOrderID = new System.Windows.Forms.RadioButton();
		this.etOrderHierarchy = new System.Windows.Forms.RadioButton();
		this.etMoveDownButton = new System.Windows.Forms.Button();
		this.etMoveUpButton = new System.Windows.Forms.Button();
		this.branchList = new System.Windows.Forms.ListView();
		this.markovTab = new System.Windows.Forms.TabPage();
		this.markovOrderUser = new System.Windows.Forms.RadioButton();
		this.markovOrderID = new System.Windows.Forms.RadioButton();
		this.markovOrderHierarchy = new System.Windows.Forms.RadioButton();
		this.button11 = new System.Windows.Forms.Button();
		this.button12 = new System.Windows.Forms.Button();
		this.markovModelList = new System.Windows.Forms.ListView();
		this.cancel = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.disablePdfPageLinks = new System.Windows.Forms.CheckBox();
		this.tabControl.SuspendLayout();
		this.fmGeneralTab.SuspendLayout();
		this.rbdftetmkvGeneralTab.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox1.SuspendLayout();
		this.rbdTab.SuspendLayout();
		this.ftTab.SuspendLayout();
		this.etTab.SuspendLayout();
		this.markovTab.SuspendLayout();
		this.SuspendLayout();
		// 
		// tabControl
		// 
		this.tabControl.Controls.Add(this.fmGeneralTab);
		this.tabControl.Controls.Add(this.rbdftetmkvGeneralTab);
		this.tabControl.Controls.Add(this.rbdTab);
		this.tabControl.Controls.Add(this.ftTab);
		this.tabControl.Controls.Add(this.etTab);
		this.tabControl.Controls.Add(this.markovTab);
		this.tabControl.Location = new System.Drawing.Point(12, 12);
		this.tabControl.Name = "tabControl";
		this.tabControl.SelectedIndex = 0;
		this.tabControl.Size = new System.Drawing.Size(570, 340);
		this.tabControl.TabIndex = 0;
		// 
		// fmGeneralTab
		// 
		this.fmGeneralTab.Controls.Add(this.fmIdDelimiter);
		this.fmGeneralTab.Controls.Add(this.label14);
		this.fmGeneralTab.Controls.Add(this.label13);
		this.fmGeneralTab.Controls.Add(this.rootContributorsIdentification);
		this.fmGeneralTab.Controls.Add(this.label12);
		this.fmGeneralTab.Controls.Add(this.immediateContributorsIdentification);
		this.fmGeneralTab.Controls.Add(this.label11);
		this.fmGeneralTab.Controls.Add(this.endEffectsIdentification);
		this.fmGeneralTab.Controls.Add(this.label10);
		this.fmGeneralTab.Controls.Add(this.nextLevelEffectsIdentification);
		this.fmGeneralTab.Controls.Add(this.label8);
		this.fmGeneralTab.Controls.Add(this.immediateEffectsIdentification);
		this.fmGeneralTab.Controls.Add(this.label9);
		this.fmGeneralTab.Controls.Add(this.severityIdentification);
		this.fmGeneralTab.Controls.Add(this.fmPrintNone);
		this.fmGeneralTab.Location = new System.Drawing.Point(4, 22);
		this.fmGeneralTab.Name = "fmGeneralTab";
		this.fmGeneralTab.Size = new System.Drawing.Size(562, 314);
		this.fmGeneralTab.TabIndex = 5;
		this.fmGeneralTab.Text = "General";
		this.fmGeneralTab.UseVisualStyleBackColor = true;
		// 
		// fmIdDelimiter
		// 
		this.fmIdDelimiter.Location = new System.Drawing.Point(272, 267);
		this.fmIdDelimiter.Name = "fmIdDelimiter";
		this.fmIdDelimiter.Size = new System.Drawing.Size(35, 20);
		this.fmIdDelimiter.TabIndex = 7;
		// 
		// label14
		// 
		this.label14.Location = new System.Drawing.Point(62, 271);
		this.label14.Name = "label14";
		this.label14.Size = new System.Drawing.Size(208, 13);
		this.label14.TabIndex = 64;
		this.label14.Text = "ID delimiter:";
		this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// label13
		// 
		this.label13.Location = new System.Drawing.Point(62, 233);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(208, 13);
		this.label13.TabIndex = 63;
		this.label13.Text = "Root contributors identification:";
		this.label13.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// rootContributorsIdentification
		// 
		this.rootContributorsIdentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.rootContributorsIdentification.FormattingEnabled = true;
		this.rootContributorsIdentification.Location = new System.Drawing.Point(272, 229);
		this.rootContributorsIdentification.MaxDropDownItems = 16;
		this.rootContributorsIdentification.Name = "rootContributorsIdentification";
		this.rootContributorsIdentification.Size = new System.Drawing.Size(174, 21);
		this.rootContributorsIdentification.TabIndex = 6;
		// 
		// label12
		// 
		this.label12.Location = new System.Drawing.Point(62, 206);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(208, 13);
		this.label12.TabIndex = 61;
		this.label12.Text = "Immediate contributors identification:";
		this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// immediateContributorsIdentification
		// 
		this.immediateContributorsIdentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.immediateContributorsIdentification.FormattingEnabled = true;
		this.immediateContributorsIdentification.Location = new System.Drawing.Point(272, 202);
		this.immediateContributorsIdentification.MaxDropDownItems = 16;
		this.immediateContributorsIdentification.Name = "immediateContributorsIdentification";
		this.immediateContributorsIdentification.Size = new System.Drawing.Size(174, 21);
		this.immediateContributorsIdentification.TabIndex = 5;
		// 
		// label11
		// 
		this.label11.Location = new System.Drawing.Point(62, 179);
		this.label11.Name = "label11";
		this.label11.Size = new System.Drawing.Size(208, 13);
		this.label11.TabIndex = 59;
		this.label11.Text = "End effects identification:";
		this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// endEffectsIdentification
		// 
		this.endEffectsIdentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.endEffectsIdentification.FormattingEnabled = true;
		this.endEffectsIdentification.Location = new System.Drawing.Point(272, 175);
		this.endEffectsIdentification.MaxDropDownItems = 16;
		this.endEffectsIdentification.Name = "endEffectsIdentification";
		this.endEffectsIdentification.Size = new System.Drawing.Size(174, 21);
		this.endEffectsIdentification.TabIndex = 4;
		// 
		// label10
		// 
		this.label10.Location = new System.Drawing.Point(62, 152);
		this.label10.Name = "label10";
		this.label10.Size = new System.Drawing.Size(208, 13);
		this.label10.TabIndex = 57;
		this.label10.Text = "Next level effects identification:";
		this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// nextLevelEffectsIdentification
		// 
		this.nextLevelEffectsIdentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.nextLevelEffectsIdentification.FormattingEnabled = true;
		this.nextLevelEffectsIdentification.Location = new System.Drawing.Point(272, 148);
		this.nextLevelEffectsIdentification.MaxDropDownItems = 16;
		this.nextLevelEffectsIdentification.Name = "nextLevelEffectsIdentification";
		this.nextLevelEffectsIdentification.Size = new System.Drawing.Size(174, 21);
		this.nextLevelEffectsIdentification.TabIndex = 3;
		// 
		// label8
		// 
		this.label8.Location = new System.Drawing.Point(62, 125);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(208, 13);
		this.label8.TabIndex = 55;
		this.label8.Text = "Immediate effects identification:";
		this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// immediateEffectsIdentification
		// 
		this.immediateEffectsIdentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.immediateEffectsIdentification.FormattingEnabled = true;
		this.immediateEffectsIdentification.Location = new System.Drawing.Point(272, 121);
		this.immediateEffectsIdentification.MaxDropDownItems = 16;
		this.immediateEffectsIdentification.Name = "immediateEffectsIdentification";
		this.immediateEffectsIdentification.Size = new System.Drawing.Size(174, 21);
		this.immediateEffectsIdentification.TabIndex = 2;
		// 
		// label9
		// 
		this.label9.Location = new System.Drawing.Point(62, 98);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(208, 13);
		this.label9.TabIndex = 53;
		this.label9.Text = "Severity identification:";
		this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// severityIdentification
		// 
		this.severityIdentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.severityIdentification.FormattingEnabled = true;
		this.severityIdentification.Location = new System.Drawing.Point(272, 94);
		this.severityIdentification.MaxDropDownItems = 16;
		this.severityIdentification.Name = "severityIdentification";
		this.severityIdentification.Size = new System.Drawing.Size(174, 21);
		this.severityIdentification.TabIndex = 1;
		// 
		// fmPrintNone
		// 
		this.fmPrintNone.AutoSize = true;
		this.fmPrintNone.Location = new System.Drawing.Point(171, 47);
		this.fmPrintNone.Name = "fmPrintNone";
		this.fmPrintNone.Size = new System.Drawing.Size(229, 17);
		this.fmPrintNone.TabIndex = 0;
		this.fmPrintNone.Text = "Print NONE for null effects and contributors";
		this.fmPrintNone.UseVisualStyleBackColor = true;
		// 
		// rbdftetmkvGeneralTab
		// 
		this.rbdftetmkvGeneralTab.Controls.Add(this.disablePdfPageLinks);
		this.rbdftetmkvGeneralTab.Controls.Add(this.disableDependencyCalcs);
		this.rbdftetmkvGeneralTab.Controls.Add(this.label7);
		this.rbdftetmkvGeneralTab.Controls.Add(this.maxMarkovSymbolSize);
		this.rbdftetmkvGeneralTab.Controls.Add(this.label6);
		this.rbdftetmkvGeneralTab.Controls.Add(this.pageHeight);
		this.rbdftetmkvGeneralTab.Controls.Add(this.label4);
		this.rbdftetmkvGeneralTab.Controls.Add(this.pageWidth);
		this.rbdftetmkvGeneralTab.Controls.Add(this.label5);
		this.rbdftetmkvGeneralTab.Controls.Add(this.maxFTSymbolSize);
		this.rbdftetmkvGeneralTab.Controls.Add(this.noFTRepeat);
		this.rbdftetmkvGeneralTab.Controls.Add(this.colorDiagrams);
		this.rbdftetmkvGeneralTab.Controls.Add(this.showPageNumbers);
		this.rbdftetmkvGeneralTab.Controls.Add(this.showHyperLinkSymbols);
		this.rbdftetmkvGeneralTab.Controls.Add(this.showNoteSymbols);
		this.rbdftetmkvGeneralTab.Controls.Add(this.groupBox2);
		this.rbdftetmkvGeneralTab.Controls.Add(this.label3);
		this.rbdftetmkvGeneralTab.Controls.Add(this.lineWidth);
		this.rbdftetmkvGeneralTab.Controls.Add(this.label2);
		this.rbdftetmkvGeneralTab.Controls.Add(this.maxRBDSymbolSize);
		this.rbdftetmkvGeneralTab.Controls.Add(this.label1);
		this.rbdftetmkvGeneralTab.Controls.Add(this.startPage);
		this.rbdftetmkvGeneralTab.Controls.Add(this.groupBox1);
		this.rbdftetmkvGeneralTab.Location = new System.Drawing.Point(4, 22);
		this.rbdftetmkvGeneralTab.Name = "rbdftetmkvGeneralTab";
		this.rbdftetmkvGeneralTab.Size = new System.Drawing.Size(562, 314);
		this.rbdftetmkvGeneralTab.TabIndex = 2;
		this.rbdftetmkvGeneralTab.Text = "General";
		this.rbdftetmkvGeneralTab.UseVisualStyleBackColor = true;
		// 
		// disableDependencyCalcs
		// 
		this.disableDependencyCalcs.AutoSize = true;
		this.disableDependencyCalcs.Location = new System.Drawing.Point(343, 134);
		this.disableDependencyCalcs.Name = "disableDependencyCalcs";
		this.disableDependencyCalcs.Size = new System.Drawing.Size(182, 17);
		this.disableDependencyCalcs.TabIndex = 12;
		this.disableDependencyCalcs.Text = "Disable dependency calculations";
		this.disableDependencyCalcs.UseVisualStyleBackColor = true;
		// 
		// label7
		// 
		this.label7.Location = new System.Drawing.Point(3, 91);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(204, 14);
		this.label7.TabIndex = 21;
		this.label7.Text = "Maximum Markov symbol size:";
		this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// maxMarkovSymbolSize
		// 
		this.maxMarkovSymbolSize.Location = new System.Drawing.Point(209, 88);
		this.maxMarkovSymbolSize.Name = "maxMarkovSymbolSize";
		this.maxMarkovSymbolSize.Size = new System.Drawing.Size(100, 20);
		this.maxMarkovSymbolSize.TabIndex = 3;
		// 
		// label6
		// 
		this.label6.Location = new System.Drawing.Point(6, 159);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(201, 14);
		this.label6.TabIndex = 19;
		this.label6.Text = "Metafile page height (inches):";
		this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// pageHeight
		// 
		this.pageHeight.Location = new System.Drawing.Point(209, 156);
		this.pageHeight.Name = "pageHeight";
		this.pageHeight.Size = new System.Drawing.Size(100, 20);
		this.pageHeight.TabIndex = 6;
		// 
		// label4
		// 
		this.label4.Location = new System.Drawing.Point(6, 137);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(201, 14);
		this.label4.TabIndex = 17;
		this.label4.Text = "Metafile page width (inches):";
		this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// pageWidth
		// 
		this.pageWidth.Location = new System.Drawing.Point(209, 134);
		this.pageWidth.Name = "pageWidth";
		this.pageWidth.Size = new System.Drawing.Size(100, 20);
		this.pageWidth.TabIndex = 5;
		// 
		// label5
		// 
		this.label5.Location = new System.Drawing.Point(6, 67);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(201, 14);
		this.label5.TabIndex = 15;
		this.label5.Text = "Maximum fault tree symbol size:";
		this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// maxFTSymbolSize
		// 
		this.maxFTSymbolSize.Location = new System.Drawing.Point(209, 64);
		this.maxFTSymbolSize.Name = "maxFTSymbolSize";
		this.maxFTSymbolSize.Size = new System.Drawing.Size(100, 20);
		this.maxFTSymbolSize.TabIndex = 2;
		// 
		// noFTRepeat
		// 
		this.noFTRepeat.AutoSize = true;
		this.noFTRepeat.Location = new System.Drawing.Point(343, 112);
		this.noFTRepeat.Name = "noFTRepeat";
		this.noFTRepeat.Size = new System.Drawing.Size(177, 17);
		this.noFTRepeat.TabIndex = 11;
		this.noFTRepeat.Text = "Don\'t repeat fault tree structures";
		this.noFTRepeat.UseVisualStyleBackColor = true;
		// 
		// colorDiagrams
		// 
		this.colorDiagrams.AutoSize = true;
		this.colorDiagrams.Location = new System.Drawing.Point(343, 89);
		this.colorDiagrams.Name = "colorDiagrams";
		this.colorDiagrams.Size = new System.Drawing.Size(95, 17);
		this.colorDiagrams.TabIndex = 10;
		this.colorDiagrams.Text = "Color diagrams";
		this.colorDiagrams.UseVisualStyleBackColor = true;
		// 
		// showPageNumbers
		// 
		this.showPageNumbers.AutoSize = true;
		this.showPageNumbers.Location = new System.Drawing.Point(343, 66);
		this.showPageNumbers.Name = "showPageNumbers";
		this.showPageNumbers.Size = new System.Drawing.Size(123, 17);
		this.showPageNumbers.TabIndex = 9;
		this.showPageNumbers.Text = "Show page numbers";
		this.showPageNumbers.UseVisualStyleBackColor = true;
		// 
		// showHyperLinkSymbols
		// 
		this.showHyperLinkSymbols.AutoSize = true;
		this.showHyperLinkSymbols.Location = new System.Drawing.Point(343, 43);
		this.showHyperLinkSymbols.Name = "showHyperLinkSymbols";
		this.showHyperLinkSymbols.Size = new System.Drawing.Size(138, 17);
		this.showHyperLinkSymbols.TabIndex = 8;
		this.showHyperLinkSymbols.Text = "Show hyperlink symbols";
		this.showHyperLinkSymbols.UseVisualStyleBackColor = true;
		// 
		// showNoteSymbols
		// 
		this.showNoteSymbols.AutoSize = true;
		this.showNoteSymbols.Location = new System.Drawing.Point(343, 20);
		this.showNoteSymbols.Name = "showNoteSymbols";
		this.showNoteSymbols.Size = new System.Drawing.Size(117, 17);
		this.showNoteSymbols.TabIndex = 7;
		this.showNoteSymbols.Text = "Show note symbols";
		this.showNoteSymbols.UseVisualStyleBackColor = true;
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.Add(this.rotate270);
		this.groupBox2.Controls.Add(this.rotate90);
		this.groupBox2.Controls.Add(this.noRotation);
		this.groupBox2.Location = new System.Drawing.Point(49, 248);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(438, 58);
		this.groupBox2.TabIndex = 15;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Report rotation";
		// 
		// rotate270
		// 
		this.rotate270.AutoSize = true;
		this.rotate270.Location = new System.Drawing.Point(301, 27);
		this.rotate270.Name = "rotate270";
		this.rotate270.Size = new System.Drawing.Size(119, 17);
		this.rotate270.TabIndex = 2;
		this.rotate270.TabStop = true;
		this.rotate270.Text = "Rotate 270 degrees";
		this.rotate270.UseVisualStyleBackColor = true;
		// 
		// rotate90
		// 
		this.rotate90.AutoSize = true;
		this.rotate90.Location = new System.Drawing.Point(152, 27);
		this.rotate90.Name = "rotate90";
		this.rotate90.Size = new System.Drawing.Size(113, 17);
		this.rotate90.TabIndex = 1;
		this.rotate90.TabStop = true;
		this.rotate90.Text = "Rotate 90 degrees";
		this.rotate90.UseVisualStyleBackColor = true;
		// 
		// noRotation
		// 
		this.noRotation.AutoSize = true;
		this.noRotation.Location = new System.Drawing.Point(32, 27);
		this.noRotation.Name = "noRotation";
		this.noRotation.Size = new System.Drawing.Size(77, 17);
		this.noRotation.TabIndex = 0;
		this.noRotation.TabStop = true;
		this.noRotation.Text = "No rotation";
		this.noRotation.UseVisualStyleBackColor = true;
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(12, 115);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(195, 14);
		this.label3.TabIndex = 6;
		this.label3.Text = "Line width:";
		this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// lineWidth
		// 
		this.lineWidth.Location = new System.Drawing.Point(209, 112);
		this.lineWidth.Name = "lineWidth";
		this.lineWidth.Size = new System.Drawing.Size(100, 20);
		this.lineWidth.TabIndex = 4;
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(3, 45);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(204, 14);
		this.label2.TabIndex = 4;
		this.label2.Text = "Maximum RBD symbol size:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// maxRBDSymbolSize
		// 
		this.maxRBDSymbolSize.Location = new System.Drawing.Point(209, 42);
		this.maxRBDSymbolSize.Name = "maxRBDSymbolSize";
		this.maxRBDSymbolSize.Size = new System.Drawing.Size(100, 20);
		this.maxRBDSymbolSize.TabIndex = 1;
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(9, 23);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(198, 14);
		this.label1.TabIndex = 2;
		this.label1.Text = "Start page number:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
		// 
		// startPage
		// 
		this.startPage.Location = new System.Drawing.Point(209, 20);
		this.startPage.Name = "startPage";
		this.startPage.Size = new System.Drawing.Size(100, 20);
		this.startPage.TabIndex = 0;
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.Add(this.visibleOnly);
		this.groupBox1.Controls.Add(this.visibleBelow);
		this.groupBox1.Controls.Add(this.allPages);
		this.groupBox1.Location = new System.Drawing.Point(49, 184);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(438, 58);
		this.groupBox1.TabIndex = 14;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "RBD and fault tree page filter";
		// 
		// visibleOnly
		// 
		this.visibleOnly.AutoSize = true;
		this.visibleOnly.Location = new System.Drawing.Point(301, 27);
		this.visibleOnly.Name = "visibleOnly";
		this.visibleOnly.Size = new System.Drawing.Size(77, 17);
		this.visibleOnly.TabIndex = 2;
		this.visibleOnly.TabStop = true;
		this.visibleOnly.Text = "Visible only";
		this.visibleOnly.UseVisualStyleBackColor = true;
		// 
		// visibleBelow
		// 
		this.visibleBelow.AutoSize = true;
		this.visibleBelow.Location = new System.Drawing.Point(152, 27);
		this.visibleBelow.Name = "visibleBelow";
		this.visibleBelow.Size = new System.Drawing.Size(107, 17);
		this.visibleBelow.TabIndex = 1;
		this.visibleBelow.TabStop = true;
		this.visibleBelow.Text = "Visible and below";
		this.visibleBelow.UseVisualStyleBackColor = true;
		// 
		// allPages
		// 
		this.allPages.AutoSize = true;
		this.allPages.Location = new System.Drawing.Point(32, 27);
		this.allPages.Name = "allPages";
		this.allPages.Size = new System.Drawing.Size(68, 17);
		this.allPages.TabIndex = 0;
		this.allPages.TabStop = true;
		this.allPages.Text = "All pages";
		this.allPages.UseVisualStyleBackColor = true;
		// 
		// rbdTab
		// 
		this.rbdTab.Controls.Add(this.rbdOrderUser);
		this.rbdTab.Controls.Add(this.rbdOrderId);
		this.rbdTab.Controls.Add(this.rbdOrderHierarchy);
		this.rbdTab.Controls.Add(this.rbdSelectAllButton);
		this.rbdTab.Controls.Add(this.rbdMoveDownButton);
		this.rbdTab.Controls.Add(this.rbdMoveUpButton);
		this.rbdTab.Controls.Add(this.blockList);
		this.rbdTab.Location = new System.Drawing.Point(4, 22);
		this.rbdTab.Name = "rbdTab";
		this.rbdTab.Padding = new System.Windows.Forms.Padding(3);
		this.rbdTab.Size = new System.Drawing.Size(562, 314);
		this.rbdTab.TabIndex = 0;
		this.rbdTab.Text = "RBD Page Order";
		this.rbdTab.UseVisualStyleBackColor = true;
		// 
		// rbdOrderUser
		// 
		this.rbdOrderUser.AutoSize = true;
		this.rbdOrderUser.Location = new System.Drawing.Point(268, 18);
		this.rbdOrderUser.Name = "rbdOrderUser";
		this.rbdOrderUser.Size = new System.Drawing.Size(112, 17);
		this.rbdOrderUser.TabIndex = 2;
		this.rbdOrderUser.TabStop = true;
		this.rbdOrderUser.Text = "User-defined order";
		this.rbdOrderUser.UseVisualStyleBackColor = true;
		this.rbdOrderUser.CheckedChanged += new System.EventHandler(this.rbdOrderHierarchy_CheckedChanged);
		// 
		// rbdOrderId
		// 
		this.rbdOrderId.AutoSize = true;
		this.rbdOrderId.Location = new System.Drawing.Point(156, 18);
		this.rbdOrderId.Name = "rbdOrderId";
		this.rbdOrderId.Size = new System.Drawing.Size(79, 17);
		this.rbdOrderId.TabIndex = 1;
		this.rbdOrderId.TabStop = true;
		this.rbdOrderId.Text = "Order by ID";
		this.rbdOrderId.UseVisualStyleBackColor = true;
		this.rbdOrderId.CheckedChanged += new System.EventHandler(this.rbdOrderHierarchy_CheckedChanged);
		// 
		// rbdOrderHierarchy
		// 
		this.rbdOrderHierarchy.AutoSize = true;
		this.rbdOrderHierarchy.Location = new System.Drawing.Point(12, 18);
		this.rbdOrderHierarchy.Name = "rbdOrderHierarchy";
		this.rbdOrderHierarchy.Size = new System.Drawing.Size(111, 17);
		this.rbdOrderHierarchy.TabIndex = 0;
		this.rbdOrderHierarchy.TabStop = true;
		this.rbdOrderHierarchy.Text = "Order by hierarchy";
		this.rbdOrderHierarchy.UseVisualStyleBackColor = true;
		this.rbdOrderHierarchy.CheckedChanged += new System.EventHandler(this.rbdOrderHierarchy_CheckedChanged);
		// 
		// rbdSelectAllButton
		// 
		this.rbdSelectAllButton.Location = new System.Drawing.Point(316, 261);
		this.rbdSelectAllButton.Name = "rbdSelectAllButton";
		this.rbdSelectAllButton.Size = new System.Drawing.Size(238, 23);
		this.rbdSelectAllButton.TabIndex = 6;
		this.rbdSelectAllButton.Text = "Select all pages connected below";
		this.rbdSelectAllButton.UseVisualStyleBackColor = true;
		this.rbdSelectAllButton.Click += new System.EventHandler(this.rbdSelectAllButton_Click);
		// 
		// rbdMoveDownButton
		// 
		this.rbdMoveDownButton.Location = new System.Drawing.Point(160, 261);
		this.rbdMoveDownButton.Name = "rbdMoveDownButton";
		this.rbdMoveDownButton.Size = new System.Drawing.Size(148, 23);
		this.rbdMoveDownButton.TabIndex = 5;
		this.rbdMoveDownButton.Text = "Move selections down";
		this.rbdMoveDownButton.UseVisualStyleBackColor = true;
		this.rbdMoveDownButton.Click += new System.EventHandler(this.rbdMoveDownButton_Click);
		// 
		// rbdMoveUpButton
		// 
		this.rbdMoveUpButton.Location = new System.Drawing.Point(6, 261);
		this.rbdMoveUpButton.Name = "rbdMoveUpButton";
		this.rbdMoveUpButton.Size = new System.Drawing.Size(148, 23);
		this.rbdMoveUpButton.TabIndex = 4;
		this.rbdMoveUpButton.Text = "Move selections up";
		this.rbdMoveUpButton.UseVisualStyleBackColor = true;
		this.rbdMoveUpButton.Click += new System.EventHandler(this.rbdMoveUpButton_Click);
		// 
		// blockList
		// 
		this.blockList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.blockList.FullRowSelect = true;
		this.blockList.HideSelection = false;
		this.blockList.Location = new System.Drawing.Point(6, 48);
		this.blockList.Name = "blockList";
		this.blockList.Size = new System.Drawing.Size(548, 207);
		this.blockList.TabIndex = 3;
		this.blockList.UseCompatibleStateImageBehavior = false;
		this.blockList.View = System.Windows.Forms.View.Details;
		// 
		// ftTab
		// 
		this.ftTab.Controls.Add(this.ftOrderUser);
		this.ftTab.Controls.Add(this.ftOrderId);
		this.ftTab.Controls.Add(this.ftOrderHierarchy);
		this.ftTab.Controls.Add(this.ftSelectAllButton);
		this.ftTab.Controls.Add(this.ftMoveDownButton);
		this.ftTab.Controls.Add(this.ftMoveUpButton);
		this.ftTab.Controls.Add(this.gateList);
		this.ftTab.Location = new System.Drawing.Point(4, 22);
		this.ftTab.Name = "ftTab";
		this.ftTab.Padding = new System.Windows.Forms.Padding(3);
		this.ftTab.Size = new System.Drawing.Size(562, 314);
		this.ftTab.TabIndex = 1;
		this.ftTab.Text = "Fault Tree Page Order";
		this.ftTab.UseVisualStyleBackColor = true;
		// 
		// ftOrderUser
		// 
		this.ftOrderUser.AutoSize = true;
		this.ftOrderUser.Location = new System.Drawing.Point(268, 18);
		this.ftOrderUser.Name = "ftOrderUser";
		this.ftOrderUser.Size = new System.Drawing.Size(112, 17);
		this.ftOrderUser.TabIndex = 2;
		this.ftOrderUser.Text = "User-defined order";
		this.ftOrderUser.UseVisualStyleBackColor = true;
		this.ftOrderUser.CheckedChanged += new System.EventHandler(this.ftOrderHierarchy_CheckedChanged);
		// 
		// ftOrderId
		// 
		this.ftOrderId.AutoSize = true;
		this.ftOrderId.Location = new System.Drawing.Point(156, 18);
		this.ftOrderId.Name = "ftOrderId";
		this.ftOrderId.Size = new System.Drawing.Size(79, 17);
		this.ftOrderId.TabIndex = 1;
		this.ftOrderId.Text = "Order by ID";
		this.ftOrderId.UseVisualStyleBackColor = true;
		this.ftOrderId.CheckedChanged += new System.EventHandler(this.ftOrderHierarchy_CheckedChanged);
		// 
		// ftOrderHierarchy
		// 
		this.ftOrderHierarchy.AutoSize = true;
		this.ftOrderHierarchy.Checked = true;
		this.ftOrderHierarchy.Location = new System.Drawing.Point(12, 18);
		this.ftOrderHierarchy.Name = "ftOrderHierarchy";
		this.ftOrderHierarchy.Size = new System.Drawing.Size(111, 17);
		this.ftOrderHierarchy.TabIndex = 0;
		this.ftOrderHierarchy.TabStop = true;
		this.ftOrderHierarchy.Text = "Order by hierarchy";
		this.ftOrderHierarchy.UseVisualStyleBackColor = true;
		this.ftOrderHierarchy.CheckedChanged += new System.EventHandler(this.ftOrderHierarchy_CheckedChanged);
		// 
		// ftSelectAllButton
		// 
		this.ftSelectAllButton.Location = new System.Drawing.Point(316, 261);
		this.ftSelectAllButton.Name = "ftSelectAllButton";
		this.ftSelectAllButton.Size = new System.Drawing.Size(238, 23);
		this.ftSelectAllButton.TabIndex = 6;
		this.ftSelectAllButton.Text = "Select all pages connected below";
		this.ftSelectAllButton.UseVisualStyleBackColor = true;
		this.ftSelectAllButton.Click += new System.EventHandler(this.ftSelectAllButton_Click);
		// 
		// ftMoveDownButton
		// 
		this.ftMoveDownButton.Location = new System.Drawing.Point(160, 261);
		this.ftMoveDownButton.Name = "ftMoveDownButton";
		this.ftMoveDownButton.Size = new System.Drawing.Size(148, 23);
		this.ftMoveDownButton.TabIndex = 5;
		this.ftMoveDownButton.Text = "Move selections down";
		this.ftMoveDownButton.UseVisualStyleBackColor = true;
		this.ftMoveDownButton.Click += new System.EventHandler(this.ftMoveDownButton_Click);
		// 
		// ftMoveUpButton
		// 
		this.ftMoveUpButton.Location = new System.Drawing.Point(6, 261);
		this.ftMoveUpButton.Name = "ftMoveUpButton";
		this.ftMoveUpButton.Size = new System.Drawing.Size(148, 23);
		this.ftMoveUpButton.TabIndex = 4;
		this.ftMoveUpButton.Text = "Move selections up";
		this.ftMoveUpButton.UseVisualStyleBackColor = true;
		this.ftMoveUpButton.Click += new System.EventHandler(this.ftMoveUpButton_Click);
		// 
		// gateList
		// 
		this.gateList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.gateList.FullRowSelect = true;
		this.gateList.HideSelection = false;
		this.gateList.Location = new System.Drawing.Point(6, 48);
		this.gateList.Name = "gateList";
		this.gateList.Size = new System.Drawing.Size(548, 207);
		this.gateList.TabIndex = 3;
		this.gateList.UseCompatibleStateImageBehavior = false;
		this.gateList.View = System.Windows.Forms.View.Details;
		// 
		// etTab
		// 
		this.etTab.Controls.Add(this.etOrderUser);
		this.etTab.Controls.Add(this.etOrderID);
		this.etTab.Controls.Add(this.etOrderHierarchy);
		this.etTab.Controls.Add(this.etMoveDownButton);
		this.etTab.Controls.Add(this.etMoveUpButton);
		this.etTab.Controls.Add(this.branchList);
		this.etTab.Location = new System.Drawing.Point(4, 22);
		this.etTab.Name = "etTab";
		this.etTab.Size = new System.Drawing.Size(562, 314);
		this.etTab.TabIndex = 3;
		this.etTab.Text = "Event Tree Page Order";
		this.etTab.UseVisualStyleBackColor = true;
		// 
		// etOrderUser
		// 
		this.etOrderUser.AutoSize = true;
		this.etOrderUser.Location = new System.Drawing.Point(268, 18);
		this.etOrderUser.Name = "etOrderUser";
		this.etOrderUser.Size = new System.Drawing.Size(112, 17);
		this.etOrderUser.TabIndex = 2;
		this.etOrderUser.TabStop = true;
		this.etOrderUser.Text = "User-defined order";
		this.etOrderUser.UseVisualStyleBackColor = true;
		this.etOrderUser.CheckedChanged += new System.EventHandler(this.etOrderHierarchy_CheckedChanged);
		// 
		// etOrderID
		// 
		this.etOrderID.AutoSize = true;
		this.etOrderID.Location = new System.Drawing.Point(156, 18);
		this.etOrderID.Name = "etOrderID";
		this.etOrderID.Size = new System.Drawing.Size(79, 17);
		this.etOrderID.TabIndex = 1;
		this.etOrderID.TabStop = true;
		this.etOrderID.Text = "Order by ID";
		this.etOrderID.UseVisualStyleBackColor = true;
		this.etOrderID.CheckedChanged += new System.EventHandler(this.etOrderHierarchy_CheckedChanged);
		// 
		// etOrderHierarchy
		// 
		this.etOrderHierarchy.AutoSize = true;
		this.etOrderHierarchy.Location = new System.Drawing.Point(12, 18);
		this.etOrderHierarchy.Name = "etOrderHierarchy";
		this.etOrderHierarchy.Size = new System.Drawing.Size(111, 17);
		this.etOrderHierarchy.TabIndex = 0;
		this.etOrderHierarchy.TabStop = true;
		this.etOrderHierarchy.Text = "Order by hierarchy";
		this.etOrderHierarchy.UseVisualStyleBackColor = true;
		this.etOrderHierarchy.CheckedChanged += new System.EventHandler(this.etOrderHierarchy_CheckedChanged);
		// 
		// etMoveDownButton
		// 
		this.etMoveDownButton.Location = new System.Drawing.Point(160, 261);
		this.etMoveDownButton.Name = "etMoveDownButton";
		this.etMoveDownButton.Size = new System.Drawing.Size(148, 23);
		this.etMoveDownButton.TabIndex = 5;
		this.etMoveDownButton.Text = "Move selections down";
		this.etMoveDownButton.UseVisualStyleBackColor = true;
		this.etMoveDownButton.Click += new System.EventHandler(this.etMoveDownButton_Click);
		// 
		// etMoveUpButton
		// 
		this.etMoveUpButton.Location = new System.Drawing.Point(6, 261);
		this.etMoveUpButton.Name = "etMoveUpButton";
		this.etMoveUpButton.Size = new System.Drawing.Size(148, 23);
		this.etMoveUpButton.TabIndex = 4;
		this.etMoveUpButton.Text = "Move selections up";
		this.etMoveUpButton.UseVisualStyleBackColor = true;
		this.etMoveUpButton.Click += new System.EventHandler(this.etMoveUpButton_Click);
		// 
		// branchList
		// 
		this.branchList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.branchList.FullRowSelect = true;
		this.branchList.HideSelection = false;
		this.branchList.Location = new System.Drawing.Point(6, 48);
		this.branchList.Name = "branchList";
		this.branchList.Size = new System.Drawing.Size(548, 207);
		this.branchList.TabIndex = 3;
		this.branchList.UseCompatibleStateImageBehavior = false;
		this.branchList.View = System.Windows.Forms.View.Details;
		// 
		// markovTab
		// 
		this.markovTab.Controls.Add(this.markovOrderUser);
		this.markovTab.Controls.Add(this.markovOrderID);
		this.markovTab.Controls.Add(this.markovOrderHierarchy);
		this.markovTab.Controls.Add(this.button11);
		this.markovTab.Controls.Add(this.button12);
		this.markovTab.Controls.Add(this.markovModelList);
		this.markovTab.Location = new System.Drawing.Point(4, 22);
		this.markovTab.Name = "markovTab";
		this.markovTab.Size = new System.Drawing.Size(562, 314);
		this.markovTab.TabIndex = 4;
		this.markovTab.Text = "Markov Page Order";
		this.markovTab.UseVisualStyleBackColor = true;
		// 
		// markovOrderUser
		// 
		this.markovOrderUser.AutoSize = true;
		this.markovOrderUser.Location = new System.Drawing.Point(268, 18);
		this.markovOrderUser.Name = "markovOrderUser";
		this.markovOrderUser.Size = new System.Drawing.Size(112, 17);
		this.markovOrderUser.TabIndex = 2;
		this.markovOrderUser.TabStop = true;
		this.markovOrderUser.Text = "User-defined order";
		this.markovOrderUser.UseVisualStyleBackColor = true;
		this.markovOrderUser.CheckedChanged += new System.EventHandler(this.markovOrderHierarchy_CheckedChanged);
		// 
		// markovOrderID
		// 
		this.markovOrderID.AutoSize = true;
		this.markovOrderID.Location = new System.Drawing.Point(156, 18);
		this.markovOrderID.Name = "markovOrderID";
		this.markovOrderID.Size = new System.Drawing.Size(79, 17);
		this.markovOrderID.TabIndex = 1;
		this.markovOrderID.TabStop = true;
		this.markovOrderID.Text = "Order by ID";
		this.markovOrderID.UseVisualStyleBackColor = true;
		this.markovOrderID.CheckedChanged += new System.EventHandler(this.markovOrderHierarchy_CheckedChanged);
		// 
		// markovOrderHierarchy
		// 
		this.markovOrderHierarchy.AutoSize = true;
		this.markovOrderHierarchy.Location = new System.Drawing.Point(12, 18);
		this.markovOrderHierarchy.Name = "markovOrderHierarchy";
		this.markovOrderHierarchy.Size = new System.Drawing.Size(111, 17);
		this.markovOrderHierarchy.TabIndex = 0;
		this.markovOrderHierarchy.TabStop = true;
		this.markovOrderHierarchy.Text = "Order by hierarchy";
		this.markovOrderHierarchy.UseVisualStyleBackColor = true;
		this.markovOrderHierarchy.CheckedChanged += new System.EventHandler(this.markovOrderHierarchy_CheckedChanged);
		// 
		// button11
		// 
		this.button11.Location = new System.Drawing.Point(160, 261);
		this.button11.Name = "button11";
		this.button11.Size = new System.Drawing.Size(148, 23);
		this.button11.TabIndex = 5;
		this.button11.Text = "Move selections down";
		this.button11.UseVisualStyleBackColor = true;
		this.button11.Click += new System.EventHandler(this.button11_Click);
		// 
		// button12
		// 
		this.button12.Location = new System.Drawing.Point(6, 261);
		this.button12.Name = "button12";
		this.button12.Size = new System.Drawing.Size(148, 23);
		this.button12.TabIndex = 4;
		this.button12.Text = "Move selections up";
		this.button12.UseVisualStyleBackColor = true;
		this.button12.Click += new System.EventHandler(this.button12_Click);
		// 
		// markovModelList
		// 
		this.markovModelList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		this.markovModelList.FullRowSelect = true;
		this.markovModelList.HideSelection = false;
		this.markovModelList.Location = new System.Drawing.Point(6, 48);
		this.markovModelList.Name = "markovModelList";
		this.markovModelList.Size = new System.Drawing.Size(548, 207);
		this.markovModelList.TabIndex = 3;
		this.markovModelList.UseCompatibleStateImageBehavior = false;
		this.markovModelList.View = System.Windows.Forms.View.Details;
		// 
		// cancel
		// 
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(507, 358);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 21;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		// 
		// okButton
		// 
		this.okButton.Location = new System.Drawing.Point(426, 358);
		this.okButton.Name = "ok";
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.TabIndex = 20;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(this.okButton_Click);
		// 
		// disablePdfPageLinks
		// 
		this.disablePdfPageLinks.AutoSize = true;
		this.disablePdfPageLinks.Location = new System.Drawing.Point(343, 156);
		this.disablePdfPageLinks.Name = "disablePdfPageLinks";
		this.disablePdfPageLinks.Size = new System.Drawing.Size(136, 17);
		this.disablePdfPageLinks.TabIndex = 13;
		this.disablePdfPageLinks.Text = "Disable PDF page links";
		this.disablePdfPageLinks.UseVisualStyleBackColor = true;
		// 
		// ReportForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(594, 390);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.tabControl);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.HelpButton = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "ReportForm";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Report Options";
		this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ReportForm_HelpButtonClicked);
		this.Load += new System.EventHandler(this.ReportForm_Load);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ReportForm_HelpRequested);
		this.tabControl.ResumeLayout(false);
		this.fmGeneralTab.ResumeLayout(false);
		this.fmGeneralTab.PerformLayout();
		this.rbdftetmkvGeneralTab.ResumeLayout(false);
		this.rbdftetmkvGeneralTab.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.rbdTab.ResumeLayout(false);
		this.rbdTab.PerformLayout();
		this.ftTab.ResumeLayout(false);
		this.ftTab.PerformLayout();
		this.etTab.ResumeLayout(false);
		this.etTab.PerformLayout();
		this.markovTab.ResumeLayout(false);
		this.markovTab.PerformLayout();
		this.ResumeLayout(false);

	}

	/// <summary>
	/// Builds the controls and applies the form language before storing the settings and model.
	/// Neither is read until the Load event calls UpdateControls(0).
	/// </summary>
	public ReportForm(ReliabilityWorkbench.ApplicationSettings applicationSettings, FaultTreeModel faultTreeModel)
	{
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage(this, false);
		settings = applicationSettings;
		model = faultTreeModel;
	}

	private void ReportForm_Load(object sender, System.EventArgs e)
	{
		// Filling the controls also removes the unused tabs, so this must run before a tab is
		// selected below.
		UpdateControls(0);
		// The removed tabs may have held the selection; clearing it lets the selection below show
		// its page (Mono leaves a page hidden that moves into the selected place).
		tabControl.SelectedIndex = -1;
		// FMECA opens on its own General page. Every other module opens on the shared General
		// page.
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.FMECA)
		{
			tabControl.SelectedTab = fmGeneralTab;
		}
		else
		{
			tabControl.SelectedTab = rbdftetmkvGeneralTab;
		}
	}

	/// <summary>
	/// Refreshes the part of the dialog chosen by section, or every part when section is 0. Only
	/// section 0 removes tabs and copies ranks. Section 1 computes the sort order, 2–5 set list
	/// columns, 6–9 fill list rows, 10–13 set the ordering radios, 14–17 enable or disable the move
	/// controls, 18–20 load General values and 22–27 load FMECA values. No block handles 21, and 22
	/// and 27 each cover two blocks.
	/// </summary>
	private void UpdateControls(int section)
	{
		// Set before any control changes so the ordering handlers ignore them. It is cleared only
		// on the last line of the method.
		isUpdating = true;
		// Blocks, gates, branches and Markov models come from the current project, while the
		// orderings shown and applied come from model.
		FaultTreeModel project = StartupManager.GetCurrentProject();
		if (section == 0)
		{
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.FMECA)
			{
				// FMECA keeps only fmGeneralTab. The removed pages stay referenced by their
				// fields, so the help handlers can still compare against them.
				tabControl.TabPages.Remove(rbdftetmkvGeneralTab);
				tabControl.TabPages.Remove(rbdTab);
				tabControl.TabPages.Remove(ftTab);
				tabControl.TabPages.Remove(etTab);
				tabControl.TabPages.Remove(markovTab);
			}
			else
			{
				// Every other module drops the FMECA page and keeps the five diagram pages.
				tabControl.TabPages.Remove(fmGeneralTab);
			}
			// Copies each block's MinIndex rank into Extent as the dialog opens. Gates, branches
			// and Markov models get the same copy below, into Layer, Priority and SavedPageRank.
			for (int i = 0; i < project.RbdBlockCount(); i++)
			{
				ComponentRecord block = project.GetRbdBlock(i);
				block.Extent = block.MinIndex;
			}
			for (int i = 0; i < project.GateCount(); i++)
			{
				LogicGate gate = project.GetGate(i);
				gate.Layer = gate.Index;
			}
			for (int i = 0; i < project.EtBranchCount(); i++)
			{
				EventNode branch = project.GetEtBranch(i);
				branch.Priority = branch.SourceIndex;
			}
			for (int i = 0; i < project.MarkovModelCount(); i++)
			{
				MarkovModel markovModel = project.GetMarkovModel(i);
				markovModel.SavedPageRank = markovModel.PageRank;
			}
		}
		if (section == 0 || section == 1)
		{
			// The project's own four orderings are kept here so they can be put back once the sort
			// order has been assigned.
			ReportDatabaseBuilder.ReportOrdering savedRbdOrdering = project.RbdPageOrdering;
			ReportDatabaseBuilder.ReportOrdering savedFtOrdering = project.FtPageOrdering;
			ReportDatabaseBuilder.ReportOrdering savedEtOrdering = project.EtPageOrdering;
			ReportDatabaseBuilder.ReportOrdering savedMarkovOrdering = project.MarkovPageOrdering;
			// During AssignSortOrder the project carries model's four orderings. Its own values
			// are restored afterwards, so the project's orderings are unchanged when this section
			// ends, even when only one ordering was altered.
			project.RbdPageOrdering = model.RbdPageOrdering;
			project.FtPageOrdering = model.FtPageOrdering;
			project.EtPageOrdering = model.EtPageOrdering;
			project.MarkovPageOrdering = model.MarkovPageOrdering;
			ReportDatabaseBuilder.AssignSortOrder(false);
			project.RbdPageOrdering = savedRbdOrdering;
			project.FtPageOrdering = savedFtOrdering;
			project.EtPageOrdering = savedEtOrdering;
			project.MarkovPageOrdering = savedMarkovOrdering;
		}
		if (section == 0 || section == 2)
		{
			// Headers are rebuilt with translated text. Rank is the first column, so each item's
			// main text is its rank and the sub-items hold ID and description.
			blockList.BeginUpdate();
			blockList.Columns.Clear();
			blockList.Columns.Add(Translator.Translate("Rank"), 60);
			blockList.Columns.Add(Translator.Translate("Page block ID"), 120);
			blockList.Columns.Add(Translator.Translate("Page block description"), 300);
			blockList.EndUpdate();
		}
		if (section == 0 || section == 3)
		{
			// Gate states are recomputed on model here, while the gate rows in section 7 recompute
			// them on the project.
			model.RecomputeGateStates();
			gateList.BeginUpdate();
			gateList.Columns.Clear();
			gateList.Columns.Add(Translator.Translate("Rank"), 60);
			gateList.Columns.Add(Translator.Translate("Page gate ID"), 120);
			gateList.Columns.Add(Translator.Translate("Page gate description"), 300);
			gateList.EndUpdate();
		}
		if (section == 0 || section == 4)
		{
			branchList.BeginUpdate();
			branchList.Columns.Clear();
			branchList.Columns.Add(Translator.Translate("Rank"), 60);
			branchList.Columns.Add(Translator.Translate("Page event tree ID"), 120);
			branchList.Columns.Add(Translator.Translate("Page event tree description"), 300);
			branchList.EndUpdate();
		}
		if (section == 0 || section == 5)
		{
			markovModelList.BeginUpdate();
			markovModelList.Columns.Clear();
			markovModelList.Columns.Add(Translator.Translate("Rank"), 60);
			markovModelList.Columns.Add(Translator.Translate("Page Markov model ID"), 120);
			markovModelList.Columns.Add(Translator.Translate("Page Markov model description"), 300);
			markovModelList.EndUpdate();
		}
		if (section == 0 || section == 6)
		{
			blockList.BeginUpdate();
			// Rows are cleared and rebuilt, so selections made before a refresh are lost.
			blockList.Items.Clear();
			System.Windows.Forms.ListViewItem listViewItem;
			System.Collections.ArrayList blockIndices = new System.Collections.ArrayList();
			for (int i = 0; i < project.RbdBlockCount(); i++)
			{
				ComponentRecord block = project.GetRbdBlock(i);
				// A block without a rank (-1) takes its position in the project as its rank, so
				// the block at position 4 gets rank 4.
				if (block.MinIndex == -1)
				{
					block.MinIndex = i;
				}
				// Only visible blocks, and blocks whose Depth is -1, appear in the list.
				if (block.IsVisible || block.Depth == -1)
				{
					blockIndices.Add(i);
				}
			}
            // Sorts the listed blocks by rank, lowest first. For example, ranks 5, 1 and 2 become
            // rows ranked 1, 2 and 5. Each value carries an ObjectSlot tag so a sorted row can
            // still find its block.
            Sorter sorter = new Sorter(Sorter.SortCriteria.INT, Sorter.SortMethod.ASCENDING, blockIndices.Count);
			for (int i = 0; i < blockIndices.Count; i++)
			{
				ComponentRecord block = project.GetRbdBlock((int)blockIndices[i]);
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, project, (int)blockIndices[i], -1, -1);
				sorter.SetValue(i, slot, block.MinIndex);
			}
			sorter.SortValues();
			for (int i = 0; i < blockIndices.Count; i++)
			{
				ObjectSlot slot = sorter.GetTag(i);
				ComponentRecord block = project.GetRbdBlock(slot.Index);
				// The rank stays in the main text. The move handlers rewrite only the ID and
				// description columns, so each row keeps its rank while blocks change places.
				listViewItem = blockList.Items.Add(block.MinIndex.ToString());
				listViewItem.SubItems.Add(block.Name);
				listViewItem.SubItems.Add(block.Title);
				listViewItem.Tag = slot;
			}
			blockList.EndUpdate();
		}
		if (section == 0 || section == 7)
		{
			// Gate states are refreshed before the filter below reads IsCollapsed and IsActive.
			project.RecomputeGateStates();
			gateList.BeginUpdate();
			gateList.Items.Clear();
			System.Windows.Forms.ListViewItem listViewItem2;
			System.Collections.ArrayList gateIndices = new System.Collections.ArrayList();
			for (int i = 0; i < project.GateCount(); i++)
			{
				LogicGate gate = project.GetGate(i);
				// Only collapsed or active gates are listed. Unlike the other three kinds, gates
				// get no -1 rank fallback, so they are sorted by Index as stored.
				if (gate.IsCollapsed || gate.IsActive)
				{
					gateIndices.Add(i);
				}
			}
            Sorter sorter2 = new Sorter(Sorter.SortCriteria.INT, Sorter.SortMethod.ASCENDING, gateIndices.Count);
			for (int i = 0; i < gateIndices.Count; i++)
			{
				LogicGate gate = project.GetGate((int)gateIndices[i]);
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.GATE, project, (int)gateIndices[i], -1, -1);
				// Gates sort by LogicGate.Index, lowest first.
				sorter2.SetValue(i, slot, gate.Index);
			}
			sorter2.SortValues();
			for (int i = 0; i < gateIndices.Count; i++)
			{
				ObjectSlot slot = sorter2.GetTag(i);
				LogicGate gate = project.GetGate(slot.Index);
				listViewItem2 = gateList.Items.Add(gate.Index.ToString());
				listViewItem2.SubItems.Add(gate.Name);
				listViewItem2.SubItems.Add(gate.Description);
				listViewItem2.Tag = slot;
			}
			gateList.EndUpdate();
		}
		if (section == 0 || section == 8)
		{
			branchList.BeginUpdate();
			branchList.Items.Clear();
			System.Windows.Forms.ListViewItem listViewItem3;
			System.Collections.ArrayList branchIndices = new System.Collections.ArrayList();
			for (int i = 0; i < project.EtBranchCount(); i++)
			{
				EventNode branch = project.GetEtBranch(i);
				// A branch without a rank (-1) takes its position in the project as its rank.
				if (branch.SourceIndex == -1)
				{
					branch.SourceIndex = i;
				}
				// Lists root branches (ParentIndex -1), plus expanded branches when
				// model.ReplaceOnImport is false.
				if (branch.ParentIndex == -1 || (branch.IsExpanded && !model.ReplaceOnImport))
				{
					branchIndices.Add(i);
				}
			}
            Sorter sorter3 = new Sorter(Sorter.SortCriteria.INT, Sorter.SortMethod.ASCENDING, branchIndices.Count);
			for (int i = 0; i < branchIndices.Count; i++)
			{
				EventNode branch = project.GetEtBranch((int)branchIndices[i]);
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.ETBRANCH, project, (int)branchIndices[i], -1, -1);
				// Branches sort by SourceIndex, lowest first.
				sorter3.SetValue(i, slot, branch.SourceIndex);
			}
			sorter3.SortValues();
			for (int i = 0; i < branchIndices.Count; i++)
			{
				ObjectSlot slot = sorter3.GetTag(i);
				EventNode branch = project.GetEtBranch(slot.Index);
				listViewItem3 = branchList.Items.Add(branch.SourceIndex.ToString());
				listViewItem3.SubItems.Add(branch.Name);
				listViewItem3.SubItems.Add(branch.Description);
				listViewItem3.Tag = slot;
			}
			branchList.EndUpdate();
		}
		if (section == 0 || section == 9)
		{
			markovModelList.BeginUpdate();
			markovModelList.Items.Clear();
			System.Windows.Forms.ListViewItem listViewItem4;
			System.Collections.ArrayList markovIndices = new System.Collections.ArrayList();
			for (int i = 0; i < project.MarkovModelCount(); i++)
			{
				MarkovModel markovModel = project.GetMarkovModel(i);
				// A model without a rank (-1) takes its position in the project as its rank.
				if (markovModel.PageRank == -1)
				{
					markovModel.PageRank = i;
				}
				// Every Markov model is listed; no filter applies.
				markovIndices.Add(i);
			}
            Sorter sorter4 = new Sorter(Sorter.SortCriteria.INT, Sorter.SortMethod.ASCENDING, markovIndices.Count);
			for (int i = 0; i < markovIndices.Count; i++)
			{
				MarkovModel markovModel = project.GetMarkovModel((int)markovIndices[i]);
				ObjectSlot slot = new ObjectSlot(FaultTreeModel.ObjectType.RBDBLOCK, project, (int)markovIndices[i], -1, -1);
				// Markov models sort by PageRank, lowest first.
				sorter4.SetValue(i, slot, markovModel.PageRank);
			}
			sorter4.SortValues();
			for (int i = 0; i < markovIndices.Count; i++)
			{
				ObjectSlot slot = sorter4.GetTag(i);
				MarkovModel markovModel = project.GetMarkovModel(slot.Index);
				listViewItem4 = markovModelList.Items.Add(markovModel.PageRank.ToString());
				listViewItem4.SubItems.Add(markovModel.Id);
				listViewItem4.SubItems.Add(markovModel.Description);
				listViewItem4.Tag = slot;
			}
			markovModelList.EndUpdate();
		}
		if (section == 0 || section == 10)
		{
			// One radio is checked for each of the three known orderings, and any other value
			// leaves all three unchecked. Because isUpdating is set, these assignments do not
			// reach rbdOrderHierarchy_CheckedChanged.
			if (model.RbdPageOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
			{
				rbdOrderHierarchy.Checked = true;
			}
			else
			{
				rbdOrderHierarchy.Checked = false;
			}
			if (model.RbdPageOrdering == ReportDatabaseBuilder.ReportOrdering.ById)
			{
				rbdOrderId.Checked = true;
			}
			else
			{
				rbdOrderId.Checked = false;
			}
			if (model.RbdPageOrdering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				rbdOrderUser.Checked = true;
			}
			else
			{
				rbdOrderUser.Checked = false;
			}
		}
		if (section == 0 || section == 11)
		{
			// Fault tree radios follow model.FtPageOrdering in the same way as the RBD group.
			if (model.FtPageOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
			{
				ftOrderHierarchy.Checked = true;
			}
			else
			{
				ftOrderHierarchy.Checked = false;
			}
			if (model.FtPageOrdering == ReportDatabaseBuilder.ReportOrdering.ById)
			{
				ftOrderId.Checked = true;
			}
			else
			{
				ftOrderId.Checked = false;
			}
			if (model.FtPageOrdering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				ftOrderUser.Checked = true;
			}
			else
			{
				ftOrderUser.Checked = false;
			}
		}
		if (section == 0 || section == 12)
		{
			// Event tree radios follow model.EtPageOrdering in the same way.
			if (model.EtPageOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
			{
				etOrderHierarchy.Checked = true;
			}
			else
			{
				etOrderHierarchy.Checked = false;
			}
			if (model.EtPageOrdering == ReportDatabaseBuilder.ReportOrdering.ById)
			{
				etOrderID.Checked = true;
			}
			else
			{
				etOrderID.Checked = false;
			}
			if (model.EtPageOrdering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				etOrderUser.Checked = true;
			}
			else
			{
				etOrderUser.Checked = false;
			}
		}
		if (section == 0 || section == 13)
		{
			// Markov radios follow model.MarkovPageOrdering in the same way.
			if (model.MarkovPageOrdering == ReportDatabaseBuilder.ReportOrdering.Hierarchical)
			{
				markovOrderHierarchy.Checked = true;
			}
			else
			{
				markovOrderHierarchy.Checked = false;
			}
			if (model.MarkovPageOrdering == ReportDatabaseBuilder.ReportOrdering.ById)
			{
				markovOrderID.Checked = true;
			}
			else
			{
				markovOrderID.Checked = false;
			}
			if (model.MarkovPageOrdering == ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				markovOrderUser.Checked = true;
			}
			else
			{
				markovOrderUser.Checked = false;
			}
		}
		if (section == 0 || section == 14)
		{
			// Move and select buttons are live only in user-defined order. Any other ordering
			// makes the handlers recompute ranks and rebuild the list.
			if (model.RbdPageOrdering != ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				rbdMoveUpButton.Enabled = false;
				rbdMoveDownButton.Enabled = false;
				rbdSelectAllButton.Enabled = false;
			}
			else
			{
				rbdMoveUpButton.Enabled = true;
				rbdMoveDownButton.Enabled = true;
				rbdSelectAllButton.Enabled = true;
			}
		}
		if (section == 0 || section == 15)
		{
			if (model.FtPageOrdering != ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				ftMoveUpButton.Enabled = false;
				ftMoveDownButton.Enabled = false;
				ftSelectAllButton.Enabled = false;
			}
			else
			{
				ftMoveUpButton.Enabled = true;
				ftMoveDownButton.Enabled = true;
				ftSelectAllButton.Enabled = true;
			}
		}
		if (section == 0 || section == 16)
		{
			// The event tree tab has no select-connected button, so only the two move buttons are
			// switched.
			if (model.EtPageOrdering != ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				etMoveUpButton.Enabled = false;
				etMoveDownButton.Enabled = false;
			}
			else
			{
				etMoveUpButton.Enabled = true;
				etMoveDownButton.Enabled = true;
			}
		}
		if (section == 0 || section == 17)
		{
			// For Markov models the list itself is enabled or disabled, and button11 and button12
			// stay as they are.
			if (model.MarkovPageOrdering != ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				markovModelList.Enabled = false;
			}
			else
			{
				markovModelList.Enabled = true;
			}
		}
		if (section == 0 || section == 18)
		{
			// Numbers are shown with ValueConverter formatting and read back with its Parse
			// methods in okButton_Click.
			startPage.Text = ValueConverter.FormatInteger(settings.diagramReportStartPage);
			maxFTSymbolSize.Text = ValueConverter.FormatNumber(settings.diagramReportMaxFTSymbolSize);
			maxRBDSymbolSize.Text = ValueConverter.FormatNumber(settings.diagramReportMaxRBDSymbolSize);
			maxMarkovSymbolSize.Text = ValueConverter.FormatNumber(settings.diagramReportMaxMarkovSymbolSize);
			lineWidth.Text = ValueConverter.FormatNumber(settings.diagramReportLineWidth);
			pageWidth.Text = ValueConverter.FormatNumber(settings.metafilePageWidth);
			pageHeight.Text = ValueConverter.FormatNumber(settings.metafilePageHeight);
			showNoteSymbols.Checked = settings.diagramReportShowNoteSymbols;
			showHyperLinkSymbols.Checked = settings.diagramReportShowHyperlinkSymbols;
			showPageNumbers.Checked = settings.diagramReportShowPageNumbers;
			colorDiagrams.Checked = settings.diagramReportColorDiagrams;
			noFTRepeat.Checked = settings.diagramReportNoFTRepeat;
			disableDependencyCalcs.Checked = settings.reportDependencyCalcsDisable;
			disablePdfPageLinks.Checked = settings.reportDisablePdfPageLinks;
		}
		if (section == 0 || section == 19)
		{
			// A stored filter outside the three known values leaves all three radios unchecked. In
			// that case okButton_Click keeps the stored filter unchanged.
			if (settings.diagramReportPageFilter == ApplicationSettings.ReportPageFilter.ALLPAGES)
			{
				allPages.Checked = true;
			}
			else
			{
				allPages.Checked = false;
			}
			if (settings.diagramReportPageFilter == ApplicationSettings.ReportPageFilter.VISIBLEBELOW)
			{
				visibleBelow.Checked = true;
			}
			else
			{
				visibleBelow.Checked = false;
			}
			if (settings.diagramReportPageFilter == ApplicationSettings.ReportPageFilter.VISIBLEONLY)
			{
				visibleOnly.Checked = true;
			}
			else
			{
				visibleOnly.Checked = false;
			}
		}
		if (section == 0 || section == 20)
		{
			// Rotation works like the page filter: an unknown value checks no radio, and OK then
			// keeps it.
			if (settings.diagramReportRotationSetting == ApplicationSettings.ReportRotationSetting.NOROTATION)
			{
				noRotation.Checked = true;
			}
			else
			{
				noRotation.Checked = false;
			}
			if (settings.diagramReportRotationSetting == ApplicationSettings.ReportRotationSetting.ROTATE90)
			{
				rotate90.Checked = true;
			}
			else
			{
				rotate90.Checked = false;
			}
			if (settings.diagramReportRotationSetting == ApplicationSettings.ReportRotationSetting.ROTATE270)
			{
				rotate270.Checked = true;
			}
			else
			{
				rotate270.Checked = false;
			}
		}
		// Sections 22 and 27 each match two blocks. Print-none refreshes together with severity,
		// and the delimiter together with root contributors.
		if (section == 0 || section == 22)
		{
			fmPrintNone.Checked = settings.fmReportPrintNone;
		}
		if (section == 0 || section == 22)
		{
			severityIdentification.BeginUpdate();
			severityIdentification.Items.Clear();
			// Mode texts are added in enum order, so item i names mode i. This lets the stored
			// mode be used directly as SelectedIndex. A stored value at or above the mode count
			// would make the SelectedIndex assignment throw.
			for (int i = 0; i < ApplicationSettings.GetNoReportIdentificationModes(); i++)
			{
				severityIdentification.Items.Add(ApplicationSettings.GetReportIdentificationModeText((ApplicationSettings.ReportIdentificationMode)i));
			}
			severityIdentification.SelectedIndex = (int)settings.fmReportSeverityIdenticationMode;
			severityIdentification.EndUpdate();
		}
		if (section == 0 || section == 23)
		{
			immediateEffectsIdentification.BeginUpdate();
			immediateEffectsIdentification.Items.Clear();
			for (int i = 0; i < ApplicationSettings.GetNoReportIdentificationModes(); i++)
			{
				immediateEffectsIdentification.Items.Add(ApplicationSettings.GetReportIdentificationModeText((ApplicationSettings.ReportIdentificationMode)i));
			}
			// Same fill and select pattern as the severity combo, for immediate effects.
			immediateEffectsIdentification.SelectedIndex = (int)settings.fmReportImmediateEffectsIdenticationMode;
			immediateEffectsIdentification.EndUpdate();
		}
		if (section == 0 || section == 24)
		{
			nextLevelEffectsIdentification.BeginUpdate();
			nextLevelEffectsIdentification.Items.Clear();
			for (int i = 0; i < ApplicationSettings.GetNoReportIdentificationModes(); i++)
			{
				nextLevelEffectsIdentification.Items.Add(ApplicationSettings.GetReportIdentificationModeText((ApplicationSettings.ReportIdentificationMode)i));
			}
			// Same pattern, for next level effects.
			nextLevelEffectsIdentification.SelectedIndex = (int)settings.fmReportNextLevelEffectsIdenticationMode;
			nextLevelEffectsIdentification.EndUpdate();
		}
		if (section == 0 || section == 25)
		{
			endEffectsIdentification.BeginUpdate();
			endEffectsIdentification.Items.Clear();
			for (int i = 0; i < ApplicationSettings.GetNoReportIdentificationModes(); i++)
			{
				endEffectsIdentification.Items.Add(ApplicationSettings.GetReportIdentificationModeText((ApplicationSettings.ReportIdentificationMode)i));
			}
			// Same pattern, for end effects.
			endEffectsIdentification.SelectedIndex = (int)settings.fmReportEndEffectsIdenticationMode;
			endEffectsIdentification.EndUpdate();
		}
		if (section == 0 || section == 26)
		{
			immediateContributorsIdentification.BeginUpdate();
			immediateContributorsIdentification.Items.Clear();
			for (int i = 0; i < ApplicationSettings.GetNoReportIdentificationModes(); i++)
			{
				immediateContributorsIdentification.Items.Add(ApplicationSettings.GetReportIdentificationModeText((ApplicationSettings.ReportIdentificationMode)i));
			}
			// Same pattern, for immediate contributors.
			immediateContributorsIdentification.SelectedIndex = (int)settings.fmReportImmediateContributorsIdenticationMode;
			immediateContributorsIdentification.EndUpdate();
		}
		if (section == 0 || section == 27)
		{
			rootContributorsIdentification.BeginUpdate();
			rootContributorsIdentification.Items.Clear();
			for (int i = 0; i < ApplicationSettings.GetNoReportIdentificationModes(); i++)
			{
				rootContributorsIdentification.Items.Add(ApplicationSettings.GetReportIdentificationModeText((ApplicationSettings.ReportIdentificationMode)i));
			}
			// Same pattern, for root contributors.
			rootContributorsIdentification.SelectedIndex = (int)settings.fmReportRootContributorsIdenticationMode;
			rootContributorsIdentification.EndUpdate();
		}
		if (section == 0 || section == 27)
		{
			fmIdDelimiter.Text = settings.fmReportIdDelimiter;
		}
		// Cleared last so that handlers fired by user changes from now on act again.
		isUpdating = false;
	}

	/// <summary>
	/// Copies every General and FMECA value into settings, then closes with OK only if
	/// settings.Validate(false, true) returns true. Otherwise the dialog stays open, with the new
	/// values already written into settings. Orderings and ranks are not handled here, because the
	/// radio and move handlers change them as soon as the user acts.
	/// </summary>
	private void okButton_Click(object sender, System.EventArgs e)
	{
		// Text boxes are parsed with the ValueConverter methods that matched the formatting in
		// UpdateControls section 18.
		settings.diagramReportStartPage = ValueConverter.ParseInt(startPage.Text);
		settings.diagramReportMaxFTSymbolSize = ValueConverter.ParseDouble(maxFTSymbolSize.Text);
		settings.diagramReportMaxRBDSymbolSize = ValueConverter.ParseDouble(maxRBDSymbolSize.Text);
		settings.diagramReportMaxMarkovSymbolSize = ValueConverter.ParseDouble(maxMarkovSymbolSize.Text);
		settings.diagramReportLineWidth = ValueConverter.ParseDouble(lineWidth.Text);
		settings.metafilePageWidth = ValueConverter.ParseDouble(pageWidth.Text);
		settings.metafilePageHeight = ValueConverter.ParseDouble(pageHeight.Text);
		settings.diagramReportShowNoteSymbols = showNoteSymbols.Checked;
		settings.diagramReportShowHyperlinkSymbols = showHyperLinkSymbols.Checked;
		settings.diagramReportShowPageNumbers = showPageNumbers.Checked;
		settings.diagramReportColorDiagrams = colorDiagrams.Checked;
		settings.diagramReportNoFTRepeat = noFTRepeat.Checked;
		settings.fmReportPrintNone = fmPrintNone.Checked;
		// Each SelectedIndex is cast straight back to a mode, relying on the enum-ordered items
		// set in UpdateControls.
		settings.fmReportSeverityIdenticationMode = (ApplicationSettings.ReportIdentificationMode)severityIdentification.SelectedIndex;
		settings.fmReportEndEffectsIdenticationMode = (ApplicationSettings.ReportIdentificationMode)endEffectsIdentification.SelectedIndex;
		settings.fmReportImmediateContributorsIdenticationMode = (ApplicationSettings.ReportIdentificationMode)immediateContributorsIdentification.SelectedIndex;
		settings.fmReportImmediateEffectsIdenticationMode = (ApplicationSettings.ReportIdentificationMode)immediateEffectsIdentification.SelectedIndex;
		settings.fmReportRootContributorsIdenticationMode = (ApplicationSettings.ReportIdentificationMode)rootContributorsIdentification.SelectedIndex;
		settings.fmReportNextLevelEffectsIdenticationMode = (ApplicationSettings.ReportIdentificationMode)nextLevelEffectsIdentification.SelectedIndex;
		settings.reportDependencyCalcsDisable = disableDependencyCalcs.Checked;
		settings.reportDisablePdfPageLinks = disablePdfPageLinks.Checked;
		// If no filter radio is checked, the stored filter stays as it was. The rotation group
		// below works the same way.
		if (allPages.Checked)
		{
			settings.diagramReportPageFilter = ApplicationSettings.ReportPageFilter.ALLPAGES;
		}
		else if (visibleBelow.Checked)
		{
			settings.diagramReportPageFilter = ApplicationSettings.ReportPageFilter.VISIBLEBELOW;
		}
		else if (visibleOnly.Checked)
		{
			settings.diagramReportPageFilter = ApplicationSettings.ReportPageFilter.VISIBLEONLY;
		}
		if (noRotation.Checked)
		{
			settings.diagramReportRotationSetting = ApplicationSettings.ReportRotationSetting.NOROTATION;
		}
		else if (rotate90.Checked)
		{
			settings.diagramReportRotationSetting = ApplicationSettings.ReportRotationSetting.ROTATE90;
		}
		else if (rotate270.Checked)
		{
			settings.diagramReportRotationSetting = ApplicationSettings.ReportRotationSetting.ROTATE270;
		}
		// Surrounding whitespace is removed from the delimiter before it is stored.
		settings.fmReportIdDelimiter = fmIdDelimiter.Text.Trim();
		if (settings.Validate(false, true))
		{
			// Setting DialogResult on a modal form closes it and returns OK to the caller.
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}

	/// <summary>
	/// Shared CheckedChanged handler for the three RBD ordering radios. One click raises it for
	/// both the radio losing the check and the radio gaining it. Each call reads whichever radio is
	/// checked now, and the comparison with model.RbdPageOrdering turns the repeat call into a
	/// no-op.
	/// </summary>
	private void rbdOrderHierarchy_CheckedChanged(object sender, System.EventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		ReportDatabaseBuilder.ReportOrdering ordering;
		if (rbdOrderHierarchy.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.Hierarchical;
		}
		else if (rbdOrderId.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.ById;
		}
		else if (rbdOrderUser.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.UserDefined;
		}
		else
		{
			// No radio is checked, for example between the two events of a switch, so there is
			// nothing to apply.
			return;
		}
		if (ordering != model.RbdPageOrdering)
		{
			// The model changes immediately rather than on OK, and cancel does not restore it.
			model.RbdPageOrdering = ordering;
			UpdateControls(14);
			// In user-defined order the current list ranks are kept. Otherwise section 1
			// recomputes ranks from the new ordering and section 6 rebuilds the block rows.
			if (ordering != ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				UpdateControls(1);
				UpdateControls(6);
			}
		}
	}

	/// <summary>
	/// Same pattern as the RBD handler, applied to model.FtPageOrdering. It refreshes sections 15,
	/// then 1 and 7.
	/// </summary>
	private void ftOrderHierarchy_CheckedChanged(object sender, System.EventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		ReportDatabaseBuilder.ReportOrdering ordering;
		if (ftOrderHierarchy.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.Hierarchical;
		}
		else if (ftOrderId.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.ById;
		}
		else if (ftOrderUser.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.UserDefined;
		}
		else
		{
			return;
		}
		if (ordering != model.FtPageOrdering)
		{
			model.FtPageOrdering = ordering;
			UpdateControls(15);
			if (ordering != ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				UpdateControls(1);
				UpdateControls(7);
			}
		}
	}

	/// <summary>
	/// Same pattern, applied to model.EtPageOrdering. It refreshes sections 16, then 1 and 8.
	/// </summary>
	private void etOrderHierarchy_CheckedChanged(object sender, System.EventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		ReportDatabaseBuilder.ReportOrdering ordering;
		if (etOrderHierarchy.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.Hierarchical;
		}
		else if (etOrderID.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.ById;
		}
		else if (etOrderUser.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.UserDefined;
		}
		else
		{
			return;
		}
		if (ordering != model.EtPageOrdering)
		{
			model.EtPageOrdering = ordering;
			UpdateControls(16);
			if (ordering != ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				UpdateControls(1);
				UpdateControls(8);
			}
		}
	}

	/// <summary>
	/// Same pattern, applied to model.MarkovPageOrdering. It refreshes sections 17, then 1 and 9.
	/// </summary>
	private void markovOrderHierarchy_CheckedChanged(object sender, System.EventArgs e)
	{
		if (isUpdating)
		{
			return;
		}
		ReportDatabaseBuilder.ReportOrdering ordering;
		if (markovOrderHierarchy.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.Hierarchical;
		}
		else if (markovOrderID.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.ById;
		}
		else if (markovOrderUser.Checked)
		{
			ordering = ReportDatabaseBuilder.ReportOrdering.UserDefined;
		}
		else
		{
			return;
		}
		if (ordering != model.MarkovPageOrdering)
		{
			model.MarkovPageOrdering = ordering;
			UpdateControls(17);
			if (ordering != ReportDatabaseBuilder.ReportOrdering.UserDefined)
			{
				UpdateControls(1);
				UpdateControls(9);
			}
		}
	}

	/// <summary>
	/// Moves every selected RBD row up one place by swapping its block, rank value and row contents
	/// with the row above.
	/// </summary>
	private void rbdMoveUpButton_Click(object sender, System.EventArgs e)
	{
		if (blockList.Items.Count == 0)
		{
			return;
		}
		// If the top row is selected, the whole move is refused, so a run of selected rows that
		// reaches the top never splits apart.
		if (blockList.Items[0].Selected)
		{
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		blockList.BeginUpdate();
		// Scanning downward lets a run of selected rows move together. With rows 2 and 3 selected,
		// row 2 swaps into row 1, then row 3 swaps into the freed row 2.
		for (int i = 1; i < blockList.Items.Count; i++)
		{
			if (blockList.Items[i].Selected)
			{
				ObjectSlot upperSlot = (ObjectSlot)blockList.Items[i - 1].Tag;
				ComponentRecord upper = project.GetRbdBlock(upperSlot.Index);
				ObjectSlot lowerSlot = (ObjectSlot)blockList.Items[i].Tag;
				ComponentRecord lower = project.GetRbdBlock(lowerSlot.Index);
				// The two blocks exchange MinIndex values, so each row keeps its displayed rank.
				// For example, with A ranked 3 above a selected B ranked 4, B ends up ranked 3 and
				// A ranked 4.
				int rank = upper.MinIndex;
				upper.MinIndex = lower.MinIndex;
				lower.MinIndex = rank;
				// Tag and text follow the block, and the selection moves with the block that was
				// raised.
				blockList.Items[i - 1].Tag = lowerSlot;
				blockList.Items[i - 1].SubItems[1].Text = lower.Name;
				blockList.Items[i - 1].SubItems[2].Text = lower.Title;
				blockList.Items[i - 1].Selected = true;
				blockList.Items[i].Tag = upperSlot;
				blockList.Items[i].SubItems[1].Text = upper.Name;
				blockList.Items[i].SubItems[2].Text = upper.Title;
				blockList.Items[i].Selected = false;
			}
		}
		blockList.EndUpdate();
	}

	/// <summary>
	/// Moves every selected RBD row down one place. It mirrors rbdMoveUpButton_Click with the row
	/// below.
	/// </summary>
	private void rbdMoveDownButton_Click(object sender, System.EventArgs e)
	{
		if (blockList.Items.Count == 0)
		{
			return;
		}
		// If the bottom row is selected, nothing moves.
		if (blockList.Items[blockList.Items.Count - 1].Selected)
		{
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		blockList.BeginUpdate();
		// Scanning upward lets a run of selected rows move down together.
		for (int i = blockList.Items.Count - 2; i >= 0; i--)
		{
			if (blockList.Items[i].Selected)
			{
				ObjectSlot upperSlot = (ObjectSlot)blockList.Items[i].Tag;
				ComponentRecord upper = project.GetRbdBlock(upperSlot.Index);
				ObjectSlot lowerSlot = (ObjectSlot)blockList.Items[i + 1].Tag;
				ComponentRecord lower = project.GetRbdBlock(lowerSlot.Index);
				int rank = upper.MinIndex;
				upper.MinIndex = lower.MinIndex;
				lower.MinIndex = rank;
				blockList.Items[i].Tag = lowerSlot;
				blockList.Items[i].SubItems[1].Text = lower.Name;
				blockList.Items[i].SubItems[2].Text = lower.Title;
				blockList.Items[i].Selected = false;
				blockList.Items[i + 1].Tag = upperSlot;
				blockList.Items[i + 1].SubItems[1].Text = upper.Name;
				blockList.Items[i + 1].SubItems[2].Text = upper.Title;
				blockList.Items[i + 1].Selected = true;
			}
		}
		blockList.EndUpdate();
	}

	/// <summary>
	/// Adds rows to the selection. The selected blocks' slots are passed to project.Validate, and
	/// afterwards each unselected row whose block has Margin 1 is selected. Existing selections are
	/// never cleared.
	/// </summary>
	private void rbdSelectAllButton_Click(object sender, System.EventArgs e)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
        SlotList selectedSlots = new SlotList();
		for (int i = 0; i < blockList.Items.Count; i++)
		{
			if (blockList.Items[i].Selected)
			{
				ObjectSlot slot = (ObjectSlot)blockList.Items[i].Tag;
				selectedSlots.Add(slot);
			}
		}
		// Runs on the collected slots before Margin is read in the loop below.
		project.Validate(selectedSlots);
		blockList.BeginUpdate();
		for (int j = 0; j < blockList.Items.Count; j++)
		{
			if (!blockList.Items[j].Selected)
			{
				ObjectSlot slot = (ObjectSlot)blockList.Items[j].Tag;
				ComponentRecord block = project.GetRbdBlock(slot.Index);
				if (block.Margin == 1)
				{
					blockList.Items[j].Selected = true;
				}
			}
		}
		blockList.EndUpdate();
	}

	/// <summary>
	/// Same swap as rbdMoveUpButton_Click, using LogicGate.Index as the rank and Description as the
	/// text.
	/// </summary>
	private void ftMoveUpButton_Click(object sender, System.EventArgs e)
	{
		if (gateList.Items.Count == 0)
		{
			return;
		}
		if (gateList.Items[0].Selected)
		{
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		gateList.BeginUpdate();
		for (int i = 1; i < gateList.Items.Count; i++)
		{
			if (gateList.Items[i].Selected)
			{
				ObjectSlot upperSlot = (ObjectSlot)gateList.Items[i - 1].Tag;
				LogicGate upper = project.GetGate(upperSlot.Index);
				ObjectSlot lowerSlot = (ObjectSlot)gateList.Items[i].Tag;
				LogicGate lower = project.GetGate(lowerSlot.Index);
				int rank = upper.Index;
				upper.Index = lower.Index;
				lower.Index = rank;
				gateList.Items[i - 1].Tag = lowerSlot;
				gateList.Items[i - 1].SubItems[1].Text = lower.Name;
				gateList.Items[i - 1].SubItems[2].Text = lower.Description;
				gateList.Items[i - 1].Selected = true;
				gateList.Items[i].Tag = upperSlot;
				gateList.Items[i].SubItems[1].Text = upper.Name;
				gateList.Items[i].SubItems[2].Text = upper.Description;
				gateList.Items[i].Selected = false;
			}
		}
		gateList.EndUpdate();
	}

	/// <summary>
	/// Same as rbdMoveDownButton_Click, for gates, exchanging LogicGate.Index.
	/// </summary>
	private void ftMoveDownButton_Click(object sender, System.EventArgs e)
	{
		if (gateList.Items.Count == 0)
		{
			return;
		}
		if (gateList.Items[gateList.Items.Count - 1].Selected)
		{
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		gateList.BeginUpdate();
		for (int i = gateList.Items.Count - 2; i >= 0; i--)
		{
			if (gateList.Items[i].Selected)
			{
				ObjectSlot upperSlot = (ObjectSlot)gateList.Items[i].Tag;
				LogicGate upper = project.GetGate(upperSlot.Index);
				ObjectSlot lowerSlot = (ObjectSlot)gateList.Items[i + 1].Tag;
				LogicGate lower = project.GetGate(lowerSlot.Index);
				int rank = upper.Index;
				upper.Index = lower.Index;
				lower.Index = rank;
				gateList.Items[i].Tag = lowerSlot;
				gateList.Items[i].SubItems[1].Text = lower.Name;
				gateList.Items[i].SubItems[2].Text = lower.Description;
				gateList.Items[i].Selected = false;
				gateList.Items[i + 1].Tag = upperSlot;
				gateList.Items[i + 1].SubItems[1].Text = upper.Name;
				gateList.Items[i + 1].SubItems[2].Text = upper.Description;
				gateList.Items[i + 1].Selected = true;
			}
		}
		gateList.EndUpdate();
	}

	/// <summary>
	/// Same as rbdSelectAllButton_Click, except the mark read after project.Validate is gate.Offset
	/// equal to 1.
	/// </summary>
	private void ftSelectAllButton_Click(object sender, System.EventArgs e)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
        SlotList selectedSlots = new SlotList();
		for (int i = 0; i < gateList.Items.Count; i++)
		{
			if (gateList.Items[i].Selected)
			{
				ObjectSlot slot = (ObjectSlot)gateList.Items[i].Tag;
				selectedSlots.Add(slot);
			}
		}
		project.Validate(selectedSlots);
		gateList.BeginUpdate();
		for (int j = 0; j < gateList.Items.Count; j++)
		{
			if (!gateList.Items[j].Selected)
			{
				ObjectSlot slot = (ObjectSlot)gateList.Items[j].Tag;
				LogicGate gate = project.GetGate(slot.Index);
				if (gate.Offset == 1)
				{
					gateList.Items[j].Selected = true;
				}
			}
		}
		gateList.EndUpdate();
	}

	/// <summary>
	/// Same swap as rbdMoveUpButton_Click, using EventNode.SourceIndex as the rank.
	/// </summary>
	private void etMoveUpButton_Click(object sender, System.EventArgs e)
	{
		if (branchList.Items.Count == 0)
		{
			return;
		}
		if (branchList.Items[0].Selected)
		{
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		branchList.BeginUpdate();
		for (int i = 1; i < branchList.Items.Count; i++)
		{
			if (branchList.Items[i].Selected)
			{
				ObjectSlot upperSlot = (ObjectSlot)branchList.Items[i - 1].Tag;
				EventNode upper = project.GetEtBranch(upperSlot.Index);
				ObjectSlot lowerSlot = (ObjectSlot)branchList.Items[i].Tag;
				EventNode lower = project.GetEtBranch(lowerSlot.Index);
				int rank = upper.SourceIndex;
				upper.SourceIndex = lower.SourceIndex;
				lower.SourceIndex = rank;
				branchList.Items[i - 1].Tag = lowerSlot;
				branchList.Items[i - 1].SubItems[1].Text = lower.Name;
				branchList.Items[i - 1].SubItems[2].Text = lower.Description;
				branchList.Items[i - 1].Selected = true;
				branchList.Items[i].Tag = upperSlot;
				branchList.Items[i].SubItems[1].Text = upper.Name;
				branchList.Items[i].SubItems[2].Text = upper.Description;
				branchList.Items[i].Selected = false;
			}
		}
		branchList.EndUpdate();
	}

	/// <summary>
	/// Same as rbdMoveDownButton_Click, for branches, exchanging SourceIndex.
	/// </summary>
	private void etMoveDownButton_Click(object sender, System.EventArgs e)
	{
		if (branchList.Items.Count == 0)
		{
			return;
		}
		if (branchList.Items[branchList.Items.Count - 1].Selected)
		{
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		branchList.BeginUpdate();
		for (int i = branchList.Items.Count - 2; i >= 0; i--)
		{
			if (branchList.Items[i].Selected)
			{
				ObjectSlot upperSlot = (ObjectSlot)branchList.Items[i].Tag;
				EventNode upper = project.GetEtBranch(upperSlot.Index);
				ObjectSlot lowerSlot = (ObjectSlot)branchList.Items[i + 1].Tag;
				EventNode lower = project.GetEtBranch(lowerSlot.Index);
				int rank = upper.SourceIndex;
				upper.SourceIndex = lower.SourceIndex;
				lower.SourceIndex = rank;
				branchList.Items[i].Tag = lowerSlot;
				branchList.Items[i].SubItems[1].Text = lower.Name;
				branchList.Items[i].SubItems[2].Text = lower.Description;
				branchList.Items[i].Selected = false;
				branchList.Items[i + 1].Tag = upperSlot;
				branchList.Items[i + 1].SubItems[1].Text = upper.Name;
				branchList.Items[i + 1].SubItems[2].Text = upper.Description;
				branchList.Items[i + 1].Selected = true;
			}
		}
		branchList.EndUpdate();
	}

	/// <summary>
	/// Moves selected Markov rows up, exchanging PageRank in the way rbdMoveUpButton_Click
	/// exchanges MinIndex, and showing Id in the ID column.
	/// </summary>
	private void button12_Click(object sender, System.EventArgs e)
	{
		if (markovModelList.Items.Count == 0)
		{
			return;
		}
		if (markovModelList.Items[0].Selected)
		{
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		markovModelList.BeginUpdate();
		for (int i = 1; i < markovModelList.Items.Count; i++)
		{
			if (markovModelList.Items[i].Selected)
			{
				ObjectSlot upperSlot = (ObjectSlot)markovModelList.Items[i - 1].Tag;
				MarkovModel upper = project.GetMarkovModel(upperSlot.Index);
				ObjectSlot lowerSlot = (ObjectSlot)markovModelList.Items[i].Tag;
				MarkovModel lower = project.GetMarkovModel(lowerSlot.Index);
				int rank = upper.PageRank;
				upper.PageRank = lower.PageRank;
				lower.PageRank = rank;
				markovModelList.Items[i - 1].Tag = lowerSlot;
				markovModelList.Items[i - 1].SubItems[1].Text = lower.Id;
				markovModelList.Items[i - 1].SubItems[2].Text = lower.Description;
				markovModelList.Items[i - 1].Selected = true;
				markovModelList.Items[i].Tag = upperSlot;
				markovModelList.Items[i].SubItems[1].Text = upper.Id;
				markovModelList.Items[i].SubItems[2].Text = upper.Description;
				markovModelList.Items[i].Selected = false;
			}
		}
		markovModelList.EndUpdate();
	}

	/// <summary>
	/// Moves selected Markov rows down, exchanging PageRank. It mirrors button12_Click.
	/// </summary>
	private void button11_Click(object sender, System.EventArgs e)
	{
		if (markovModelList.Items.Count == 0)
		{
			return;
		}
		if (markovModelList.Items[markovModelList.Items.Count - 1].Selected)
		{
			return;
		}
		FaultTreeModel project = StartupManager.GetCurrentProject();
		markovModelList.BeginUpdate();
		for (int i = markovModelList.Items.Count - 2; i >= 0; i--)
		{
			if (markovModelList.Items[i].Selected)
			{
				ObjectSlot upperSlot = (ObjectSlot)markovModelList.Items[i].Tag;
				MarkovModel upper = project.GetMarkovModel(upperSlot.Index);
				ObjectSlot lowerSlot = (ObjectSlot)markovModelList.Items[i + 1].Tag;
				MarkovModel lower = project.GetMarkovModel(lowerSlot.Index);
				int rank = upper.PageRank;
				upper.PageRank = lower.PageRank;
				lower.PageRank = rank;
				markovModelList.Items[i].Tag = lowerSlot;
				markovModelList.Items[i].SubItems[1].Text = lower.Id;
				markovModelList.Items[i].SubItems[2].Text = lower.Description;
				markovModelList.Items[i].Selected = false;
				markovModelList.Items[i + 1].Tag = upperSlot;
				markovModelList.Items[i + 1].SubItems[1].Text = upper.Id;
				markovModelList.Items[i + 1].SubItems[2].Text = upper.Description;
				markovModelList.Items[i + 1].Selected = true;
			}
		}
		markovModelList.EndUpdate();
	}

	/// <summary>
	/// F1 opens the help page matching the selected tab. If no tab is selected, no page opens.
	/// </summary>
	private void ReportForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
	{
		if (tabControl.SelectedTab == fmGeneralTab)
		{
			HelpLauncher.ShowHelp("Report_Form_FM_General.htm");
			return;
		}
		if (tabControl.SelectedTab == rbdftetmkvGeneralTab)
		{
			HelpLauncher.ShowHelp("Report_Form_RBDFTETMKV_General.htm");
			return;
		}
		if (tabControl.SelectedTab == rbdTab)
		{
			HelpLauncher.ShowHelp("Report_Form_RBD.htm");
			return;
		}
		if (tabControl.SelectedTab == ftTab)
		{
			HelpLauncher.ShowHelp("Report_Form_FT.htm");
			return;
		}
		if (tabControl.SelectedTab == etTab)
		{
			HelpLauncher.ShowHelp("Report_Form_ET.htm");
			return;
		}
		if (tabControl.SelectedTab == markovTab)
		{
			HelpLauncher.ShowHelp("Report_Form_Markov.htm");
		}
	}

	/// <summary>
	/// Setting Cancel stops the title-bar help button from putting the form into pointer help mode.
	/// The same page as for F1 opens instead.
	/// </summary>
	private void ReportForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
	{
		e.Cancel = true;
		if (tabControl.SelectedTab == fmGeneralTab)
		{
			HelpLauncher.ShowHelp("Report_Form_FM_General.htm");
			return;
		}
		if (tabControl.SelectedTab == rbdftetmkvGeneralTab)
		{
			HelpLauncher.ShowHelp("Report_Form_RBDFTETMKV_General.htm");
			return;
		}
		if (tabControl.SelectedTab == rbdTab)
		{
			HelpLauncher.ShowHelp("Report_Form_RBD.htm");
			return;
		}
		if (tabControl.SelectedTab == ftTab)
		{
			HelpLauncher.ShowHelp("Report_Form_FT.htm");
			return;
		}
		if (tabControl.SelectedTab == etTab)
		{
			HelpLauncher.ShowHelp("Report_Form_ET.htm");
			return;
		}
		if (tabControl.SelectedTab == markovTab)
		{
			HelpLauncher.ShowHelp("Report_Form_Markov.htm");
		}
	}
}
