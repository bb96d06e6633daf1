/*
 * Edits the common cause failure settings of one ComponentSpec in a tabbed dialog. On Load,
 * RefreshControls copies the component's flags and levels into check boxes and radio groups,
 * raising the loading flag so the diversity5 handler leaves the architecture group alone. OK
 * copies every control back through SetFlag and SetLevel and sets DialogResult, while Cancel
 * writes nothing. The flag indices 0 and 4 to 41 (except 15) and the level indices 1 to 4 are the
 * contract between the two directions, so each control's index must match in RefreshControls and
 * ok_Click. Both help paths open the same help page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Calbezo;

internal class CCFIECForm : Form
{
	private ComponentSpec component;

	private FaultTreeModel model;

	private int index;

	/// <summary>
	/// True only while RefreshControls copies values into controls, so CheckedChanged handlers can
	/// tell programmatic changes from user clicks.
	/// </summary>
	private bool loading;

	private IContainer components;

	private TabControl competenceTab;

	private TabPage tabPage1;

	private TabPage tabPage2;

	private TabPage tabPage3;

	private TabPage tabPage4;

	private TabPage tabPage5;

	private TabPage tabPage6;

	private TabPage tabPage7;

	private TabPage tabPage8;

	private TabPage tabPage9;

	private GroupBox groupBox1;

	private GroupBox groupBox4;

	private GroupBox groupBox2;

	private GroupBox groupBox3;

	private RadioButton logTest3;

	private RadioButton logTest2;

	private RadioButton logTest1;

	private RadioButton senTest3;

	private RadioButton senTest1;

	private RadioButton senTest2;

	private RadioButton diag60;

	private RadioButton diag90;

	private RadioButton diag99;

	private RadioButton sensors;

	private RadioButton logic;

	private CheckBox safeState;

	private RadioButton senTest4;

	private CheckBox separation5;

	private CheckBox separation4;

	private CheckBox separation3;

	private CheckBox separation2;

	private CheckBox separation1;

	private CheckBox diversity1;

	private CheckBox diversity11;

	private CheckBox diversity10;

	private CheckBox diversity9;

	private CheckBox diversity8;

	private CheckBox diversity7;

	private CheckBox diversity5;

	private CheckBox diversity4;

	private CheckBox diversity3;

	private CheckBox diversity2;

	private CheckBox complexity6;

	private CheckBox complexity5;

	private CheckBox complexity4;

	private CheckBox complexity3;

	private CheckBox complexity2;

	private CheckBox complexity1;

	private CheckBox assessment3;

	private CheckBox assessment2;

	private CheckBox assessment1;

	private CheckBox procedures6;

	private CheckBox procedures5;

	private CheckBox procedures4;

	private CheckBox procedures3;

	private CheckBox procedures2;

	private CheckBox procedures1;

	private CheckBox competence2;

	private CheckBox competence1;

	private CheckBox control3;

	private CheckBox control2;

	private CheckBox control1;

	private CheckBox testing1;

	private Button cancel;

	private Button ok;

	private GroupBox architectureGroup;

	private RadioButton vote45;

	private RadioButton vote35;

	private RadioButton vote34;

	private RadioButton vote25;

	private RadioButton vote24;

	private RadioButton vote23;

	private RadioButton vote15;

	private RadioButton vote14;

	private RadioButton vote13;

	private RadioButton vote12;

	/// <summary>
	/// The component is edited in place. Only the OK handler writes to it.
	/// </summary>
	public CCFIECForm(FaultTreeModel model, int index, ComponentSpec component)
	{
		// Runs after InitializeComponent, so it sees the controls the designer code created.
		InitializeComponent();
		Calbezo.Reporting.Service.SetFormLanguage((Form)this, false);
		this.model = model;
		this.index = index;
		this.component = component;
	}

	private void CCFIECForm_Load(object sender, EventArgs e)
	{
		// Part 0 refreshes everything: the title, every flag and level control, and the
		// architecture group's enabled state.
		RefreshControls(0);
	}

	private void RefreshControls(int part)
	{
		loading = true;
		// Appends the component name, plus notes when they are non-empty, to the designer title;
		// running part 0 twice would append twice.
		if (part == 0)
		{
			if (component.Notes.Length > 0)
			{
				Text = Text + " - " + component.Name + " : " + component.Notes;
			}
			else
			{
				Text = Text + " - " + component.Name;
			}
		}
		// Each radio is checked when the stored level equals its position. A level outside a
		// group's range leaves every radio in it unchecked, and ok_Click then saves the group's
		// last value: level 3 stored as 5 checks none of senTest1 to senTest4, and OK saves 3.
		if (part == 0 || part == 1)
		{
			// Both radios are views of flag 0, so exactly one ends up checked.
			logic.Checked = !component.IsFlagSet(0);
			sensors.Checked = component.IsFlagSet(0);
			diag99.Checked = component.GetLevel(1) == 0;
			diag90.Checked = component.GetLevel(1) == 1;
			diag60.Checked = component.GetLevel(1) == 2;
			logTest1.Checked = component.GetLevel(2) == 0;
			logTest2.Checked = component.GetLevel(2) == 1;
			logTest3.Checked = component.GetLevel(2) == 2;
			senTest1.Checked = component.GetLevel(3) == 0;
			senTest2.Checked = component.GetLevel(3) == 1;
			senTest3.Checked = component.GetLevel(3) == 2;
			senTest4.Checked = component.GetLevel(3) == 3;
			// Level 4 orders the votes 1oo2, 1oo3, 1oo4, 1oo5, 2oo3, 2oo4, 2oo5, 3oo4, 3oo5, 4oo5
			// as 0 through 9; ok_Click must keep the same order.
			vote12.Checked = component.GetLevel(4) == 0;
			vote13.Checked = component.GetLevel(4) == 1;
			vote14.Checked = component.GetLevel(4) == 2;
			vote15.Checked = component.GetLevel(4) == 3;
			vote23.Checked = component.GetLevel(4) == 4;
			vote24.Checked = component.GetLevel(4) == 5;
			vote25.Checked = component.GetLevel(4) == 6;
			vote34.Checked = component.GetLevel(4) == 7;
			vote35.Checked = component.GetLevel(4) == 8;
			vote45.Checked = component.GetLevel(4) == 9;
			safeState.Checked = component.IsFlagSet(4);
			separation1.Checked = component.IsFlagSet(5);
			separation2.Checked = component.IsFlagSet(6);
			separation3.Checked = component.IsFlagSet(7);
			separation4.Checked = component.IsFlagSet(8);
			separation5.Checked = component.IsFlagSet(9);
			diversity1.Checked = component.IsFlagSet(10);
			diversity2.Checked = component.IsFlagSet(11);
			diversity3.Checked = component.IsFlagSet(12);
			diversity4.Checked = component.IsFlagSet(13);
			diversity5.Checked = component.IsFlagSet(14);
			// Flag 15 is skipped in both directions, so this dialog keeps its stored value
			// unchanged.
			diversity7.Checked = component.IsFlagSet(16);
			diversity8.Checked = component.IsFlagSet(17);
			diversity9.Checked = component.IsFlagSet(18);
			diversity10.Checked = component.IsFlagSet(19);
			diversity11.Checked = component.IsFlagSet(20);
			complexity1.Checked = component.IsFlagSet(21);
			complexity2.Checked = component.IsFlagSet(22);
			complexity3.Checked = component.IsFlagSet(23);
			complexity4.Checked = component.IsFlagSet(24);
			complexity5.Checked = component.IsFlagSet(25);
			complexity6.Checked = component.IsFlagSet(26);
			assessment1.Checked = component.IsFlagSet(27);
			assessment2.Checked = component.IsFlagSet(28);
			assessment3.Checked = component.IsFlagSet(29);
			procedures1.Checked = component.IsFlagSet(30);
			procedures2.Checked = component.IsFlagSet(31);
			procedures3.Checked = component.IsFlagSet(32);
			procedures4.Checked = component.IsFlagSet(33);
			procedures5.Checked = component.IsFlagSet(34);
			procedures6.Checked = component.IsFlagSet(35);
			competence1.Checked = component.IsFlagSet(36);
			competence2.Checked = component.IsFlagSet(37);
			control1.Checked = component.IsFlagSet(38);
			control2.Checked = component.IsFlagSet(39);
			control3.Checked = component.IsFlagSet(40);
			testing1.Checked = component.IsFlagSet(41);
		}
		// Reads flag 14 from the component rather than from diversity5, so the group matches the
		// stored value at load time.
		if (part == 0 || part == 2)
		{
			if (component.IsFlagSet(14))
			{
				architectureGroup.Enabled = true;
			}
			else
			{
				architectureGroup.Enabled = false;
			}
		}
		// Cleared last, so that later user clicks on diversity5 toggle the architecture group.
		loading = false;
	}

	private void ok_Click(object sender, EventArgs e)
	{
		// Each radio chain tests the options in order and falls through to the last value, so a
		// group with no checked radio still yields a level.
		if (sensors.Checked)
		{
			component.SetFlag(0, true);
		}
		else
		{
			component.SetFlag(0, false);
		}
		if (diag99.Checked)
		{
			component.SetLevel(1, 0);
		}
		else if (diag90.Checked)
		{
			component.SetLevel(1, 1);
		}
		else
		{
			component.SetLevel(1, 2);
		}
		if (logTest1.Checked)
		{
			component.SetLevel(2, 0);
		}
		else if (logTest2.Checked)
		{
			component.SetLevel(2, 1);
		}
		else
		{
			component.SetLevel(2, 2);
		}
		if (senTest1.Checked)
		{
			component.SetLevel(3, 0);
		}
		else if (senTest2.Checked)
		{
			component.SetLevel(3, 1);
		}
		else if (senTest3.Checked)
		{
			component.SetLevel(3, 2);
		}
		else
		{
			component.SetLevel(3, 3);
		}
		// The architecture choice is saved even when the group is disabled because diversity5 is
		// unchecked.
		if (vote12.Checked)
		{
			component.SetLevel(4, 0);
		}
		else if (vote13.Checked)
		{
			component.SetLevel(4, 1);
		}
		else if (vote14.Checked)
		{
			component.SetLevel(4, 2);
		}
		else if (vote15.Checked)
		{
			component.SetLevel(4, 3);
		}
		else if (vote23.Checked)
		{
			component.SetLevel(4, 4);
		}
		else if (vote24.Checked)
		{
			component.SetLevel(4, 5);
		}
		else if (vote25.Checked)
		{
			component.SetLevel(4, 6);
		}
		else if (vote34.Checked)
		{
			component.SetLevel(4, 7);
		}
		else if (vote35.Checked)
		{
			component.SetLevel(4, 8);
		}
		else
		{
			component.SetLevel(4, 9);
		}
		// Each check box maps to one flag, matching RefreshControls index for index.
		component.SetFlag(4, safeState.Checked);
		component.SetFlag(5, separation1.Checked);
		component.SetFlag(6, separation2.Checked);
		component.SetFlag(7, separation3.Checked);
		component.SetFlag(8, separation4.Checked);
		component.SetFlag(9, separation5.Checked);
		component.SetFlag(10, diversity1.Checked);
		component.SetFlag(11, diversity2.Checked);
		component.SetFlag(12, diversity3.Checked);
		component.SetFlag(13, diversity4.Checked);
		component.SetFlag(14, diversity5.Checked);
		component.SetFlag(16, diversity7.Checked);
		component.SetFlag(17, diversity8.Checked);
		component.SetFlag(18, diversity9.Checked);
		component.SetFlag(19, diversity10.Checked);
		component.SetFlag(20, diversity11.Checked);
		component.SetFlag(21, complexity1.Checked);
		component.SetFlag(22, complexity2.Checked);
		component.SetFlag(23, complexity3.Checked);
		component.SetFlag(24, complexity4.Checked);
		component.SetFlag(25, complexity5.Checked);
		component.SetFlag(26, complexity6.Checked);
		component.SetFlag(27, assessment1.Checked);
		component.SetFlag(28, assessment2.Checked);
		component.SetFlag(29, assessment3.Checked);
		component.SetFlag(30, procedures1.Checked);
		component.SetFlag(31, procedures2.Checked);
		component.SetFlag(32, procedures3.Checked);
		component.SetFlag(33, procedures4.Checked);
		component.SetFlag(34, procedures5.Checked);
		component.SetFlag(35, procedures6.Checked);
		component.SetFlag(36, competence1.Checked);
		component.SetFlag(37, competence2.Checked);
		component.SetFlag(38, control1.Checked);
		component.SetFlag(39, control2.Checked);
		component.SetFlag(40, control3.Checked);
		component.SetFlag(41, testing1.Checked);
		// Setting DialogResult closes a form shown with ShowDialog. The Cancel button gets its
		// DialogResult in InitializeComponent, so cancelling skips every write above.
		DialogResult = DialogResult.OK;
	}

	private void CCFIECForm_HelpRequested(object sender, HelpEventArgs e)
	{
		HelpLauncher.ShowHelp("CCF_IEC_Form.htm");
	}

	private void CCFIECForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		// Cancelling the event stops the default context-help mode, so the title-bar button opens
		// the help page directly.
		e.Cancel = true;
		HelpLauncher.ShowHelp("CCF_IEC_Form.htm");
	}

	/// <summary>
	/// Enables or disables the architecture group to match the box. Flag 14 is written only by
	/// the OK handler.
	/// </summary>
	private void diversity5_CheckedChanged(object sender, EventArgs e)
	{
		// RefreshControls sets the group itself while loading.
		if (!loading)
		{
			architectureGroup.Enabled = diversity5.Checked;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the nine tab pages, nests controls under their tabs and group boxes, and wires the
	/// Load, OK, help and diversity5 events. Layout is suspended first and resumed at the end, so
	/// controls are positioned in one pass; safeState's text comes from the form's resources.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CCFIECForm));
		this.competenceTab = new System.Windows.Forms.TabControl();
		this.tabPage1 = new System.Windows.Forms.TabPage();
		this.safeState = new System.Windows.Forms.CheckBox();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.logTest3 = new System.Windows.Forms.RadioButton();
		this.logTest2 = new System.Windows.Forms.RadioButton();
		this.logTest1 = new System.Windows.Forms.RadioButton();
		this.groupBox4 = new System.Windows.Forms.GroupBox();
		this.senTest4 = new System.Windows.Forms.RadioButton();
		this.senTest3 = new System.Windows.Forms.RadioButton();
		this.senTest1 = new System.Windows.Forms.RadioButton();
		this.senTest2 = new System.Windows.Forms.RadioButton();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.diag60 = new System.Windows.Forms.RadioButton();
		this.diag90 = new System.Windows.Forms.RadioButton();
		this.diag99 = new System.Windows.Forms.RadioButton();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.sensors = new System.Windows.Forms.RadioButton();
		this.logic = new System.Windows.Forms.RadioButton();
		this.tabPage2 = new System.Windows.Forms.TabPage();
		this.separation5 = new System.Windows.Forms.CheckBox();
		this.separation4 = new System.Windows.Forms.CheckBox();
		this.separation3 = new System.Windows.Forms.CheckBox();
		this.separation2 = new System.Windows.Forms.CheckBox();
		this.separation1 = new System.Windows.Forms.CheckBox();
		this.tabPage3 = new System.Windows.Forms.TabPage();
		this.architectureGroup = new System.Windows.Forms.GroupBox();
		this.vote45 = new System.Windows.Forms.RadioButton();
		this.vote35 = new System.Windows.Forms.RadioButton();
		this.vote34 = new System.Windows.Forms.RadioButton();
		this.vote25 = new System.Windows.Forms.RadioButton();
		this.vote24 = new System.Windows.Forms.RadioButton();
		this.vote23 = new System.Windows.Forms.RadioButton();
		this.vote15 = new System.Windows.Forms.RadioButton();
		this.vote14 = new System.Windows.Forms.RadioButton();
		this.vote13 = new System.Windows.Forms.RadioButton();
		this.vote12 = new System.Windows.Forms.RadioButton();
		this.diversity11 = new System.Windows.Forms.CheckBox();
		this.diversity10 = new System.Windows.Forms.CheckBox();
		this.diversity9 = new System.Windows.Forms.CheckBox();
		this.diversity8 = new System.Windows.Forms.CheckBox();
		this.diversity7 = new System.Windows.Forms.CheckBox();
		this.diversity5 = new System.Windows.Forms.CheckBox();
		this.diversity4 = new System.Windows.Forms.CheckBox();
		this.diversity3 = new System.Windows.Forms.CheckBox();
		this.diversity2 = new System.Windows.Forms.CheckBox();
		this.diversity1 = new System.Windows.Forms.CheckBox();
		this.tabPage4 = new System.Windows.Forms.TabPage();
		this.complexity6 = new System.Windows.Forms.CheckBox();
		this.complexity5 = new System.Windows.Forms.CheckBox();
		this.complexity4 = new System.Windows.Forms.CheckBox();
		this.complexity3 = new System.Windows.Forms.CheckBox();
		this.complexity2 = new System.Windows.Forms.CheckBox();
		this.complexity1 = new System.Windows.Forms.CheckBox();
		this.tabPage5 = new System.Windows.Forms.TabPage();
		this.assessment3 = new System.Windows.Forms.CheckBox();
		this.assessment2 = new System.Windows.Forms.CheckBox();
		this.assessment1 = new System.Windows.Forms.CheckBox();
		this.tabPage6 = new System.Windows.Forms.TabPage();
		this.procedures6 = new System.Windows.Forms.CheckBox();
		this.procedures5 = new System.Windows.Forms.CheckBox();
		this.procedures4 = new System.Windows.Forms.CheckBox();
		this.procedures3 = new System.Windows.Forms.CheckBox();
		this.procedures2 = new System.Windows.Forms.CheckBox();
		this.procedures1 = new System.Windows.Forms.CheckBox();
		this.tabPage7 = new System.Windows.Forms.TabPage();
		this.competence2 = new System.Windows.Forms.CheckBox();
		this.competence1 = new System.Windows.Forms.CheckBox();
		this.tabPage8 = new System.Windows.Forms.TabPage();
		this.control3 = new System.Windows.Forms.CheckBox();
		this.control2 = new System.Windows.Forms.CheckBox();
		this.control1 = new System.Windows.Forms.CheckBox();
		this.tabPage9 = new System.Windows.Forms.TabPage();
		this.testing1 = new System.Windows.Forms.CheckBox();
		this.cancel = new System.Windows.Forms.Button();
		this.ok = new System.Windows.Forms.Button();
		this.competenceTab.SuspendLayout();
		this.tabPage1.SuspendLayout();
		this.groupBox3.SuspendLayout();
		this.groupBox4.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox1.SuspendLayout();
		this.tabPage2.SuspendLayout();
		this.tabPage3.SuspendLayout();
		this.architectureGroup.SuspendLayout();
		this.tabPage4.SuspendLayout();
		this.tabPage5.SuspendLayout();
		this.tabPage6.SuspendLayout();
		this.tabPage7.SuspendLayout();
		this.tabPage8.SuspendLayout();
		this.tabPage9.SuspendLayout();
		base.SuspendLayout();
		this.competenceTab.Controls.Add(this.tabPage1);
		this.competenceTab.Controls.Add(this.tabPage2);
		this.competenceTab.Controls.Add(this.tabPage3);
		this.competenceTab.Controls.Add(this.tabPage4);
		this.competenceTab.Controls.Add(this.tabPage5);
		this.competenceTab.Controls.Add(this.tabPage6);
		this.competenceTab.Controls.Add(this.tabPage7);
		this.competenceTab.Controls.Add(this.tabPage8);
		this.competenceTab.Controls.Add(this.tabPage9);
		this.competenceTab.Location = new System.Drawing.Point(12, 12);
		this.competenceTab.Name = "competenceTab";
		this.competenceTab.SelectedIndex = 0;
		this.competenceTab.Size = new System.Drawing.Size(547, 336);
		this.competenceTab.TabIndex = 30;
		this.tabPage1.Controls.Add(this.safeState);
		this.tabPage1.Controls.Add(this.groupBox3);
		this.tabPage1.Controls.Add(this.groupBox4);
		this.tabPage1.Controls.Add(this.groupBox2);
		this.tabPage1.Controls.Add(this.groupBox1);
		this.tabPage1.Location = new System.Drawing.Point(4, 22);
		this.tabPage1.Name = "tabPage1";
		this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
		this.tabPage1.Size = new System.Drawing.Size(539, 310);
		this.tabPage1.TabIndex = 0;
		this.tabPage1.Text = "System && Testing";
		this.tabPage1.UseVisualStyleBackColor = true;
		this.safeState.Location = new System.Drawing.Point(25, 123);
		this.safeState.Name = "safeState";
		this.safeState.Size = new System.Drawing.Size(480, 58);
		this.safeState.TabIndex = 2;
		this.safeState.Text = componentResourceManager.GetString("safeState.Text");
		this.safeState.UseVisualStyleBackColor = true;
		this.groupBox3.Controls.Add(this.logTest3);
		this.groupBox3.Controls.Add(this.logTest2);
		this.groupBox3.Controls.Add(this.logTest1);
		this.groupBox3.Location = new System.Drawing.Point(25, 184);
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size(212, 112);
		this.groupBox3.TabIndex = 3;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "Logic subsystem test interval";
		this.logTest3.AutoSize = true;
		this.logTest3.Location = new System.Drawing.Point(20, 73);
		this.logTest3.Name = "logTest3";
		this.logTest3.Size = new System.Drawing.Size(132, 17);
		this.logTest3.TabIndex = 9;
		this.logTest3.TabStop = true;
		this.logTest3.Text = "Greater than 5 minutes";
		this.logTest3.UseVisualStyleBackColor = true;
		this.logTest2.AutoSize = true;
		this.logTest2.Location = new System.Drawing.Point(20, 50);
		this.logTest2.Name = "logTest2";
		this.logTest2.Size = new System.Drawing.Size(145, 17);
		this.logTest2.TabIndex = 8;
		this.logTest2.TabStop = true;
		this.logTest2.Text = "Between 1 and 5 minutes";
		this.logTest2.UseVisualStyleBackColor = true;
		this.logTest1.AutoSize = true;
		this.logTest1.Location = new System.Drawing.Point(20, 27);
		this.logTest1.Name = "logTest1";
		this.logTest1.Size = new System.Drawing.Size(114, 17);
		this.logTest1.TabIndex = 7;
		this.logTest1.TabStop = true;
		this.logTest1.Text = "Less than 1 minute";
		this.logTest1.UseVisualStyleBackColor = true;
		this.groupBox4.Controls.Add(this.senTest4);
		this.groupBox4.Controls.Add(this.senTest3);
		this.groupBox4.Controls.Add(this.senTest1);
		this.groupBox4.Controls.Add(this.senTest2);
		this.groupBox4.Location = new System.Drawing.Point(293, 184);
		this.groupBox4.Name = "groupBox4";
		this.groupBox4.Size = new System.Drawing.Size(212, 120);
		this.groupBox4.TabIndex = 4;
		this.groupBox4.TabStop = false;
		this.groupBox4.Text = "Sensors or final elements test interval";
		this.senTest4.AutoSize = true;
		this.senTest4.Location = new System.Drawing.Point(27, 95);
		this.senTest4.Name = "senTest4";
		this.senTest4.Size = new System.Drawing.Size(122, 17);
		this.senTest4.TabIndex = 13;
		this.senTest4.TabStop = true;
		this.senTest4.Text = "Greater than 1 week";
		this.senTest4.UseVisualStyleBackColor = true;
		this.senTest3.AutoSize = true;
		this.senTest3.Location = new System.Drawing.Point(27, 73);
		this.senTest3.Name = "senTest3";
		this.senTest3.Size = new System.Drawing.Size(160, 17);
		this.senTest3.TabIndex = 12;
		this.senTest3.TabStop = true;
		this.senTest3.Text = "Between 2 days and 1 week";
		this.senTest3.UseVisualStyleBackColor = true;
		this.senTest1.AutoSize = true;
		this.senTest1.Location = new System.Drawing.Point(27, 27);
		this.senTest1.Name = "senTest1";
		this.senTest1.Size = new System.Drawing.Size(109, 17);
		this.senTest1.TabIndex = 10;
		this.senTest1.TabStop = true;
		this.senTest1.Text = "Less than 2 hours";
		this.senTest1.UseVisualStyleBackColor = true;
		this.senTest2.AutoSize = true;
		this.senTest2.Location = new System.Drawing.Point(27, 50);
		this.senTest2.Name = "senTest2";
		this.senTest2.Size = new System.Drawing.Size(160, 17);
		this.senTest2.TabIndex = 11;
		this.senTest2.TabStop = true;
		this.senTest2.Text = "Between 2 hours and 2 days";
		this.senTest2.UseVisualStyleBackColor = true;
		this.groupBox2.Controls.Add(this.diag60);
		this.groupBox2.Controls.Add(this.diag90);
		this.groupBox2.Controls.Add(this.diag99);
		this.groupBox2.Location = new System.Drawing.Point(293, 17);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(212, 101);
		this.groupBox2.TabIndex = 1;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Diagnostic coverage";
		this.diag60.AutoSize = true;
		this.diag60.Location = new System.Drawing.Point(27, 74);
		this.diag60.Name = "diag60";
		this.diag60.Size = new System.Drawing.Size(60, 17);
		this.diag60.TabIndex = 6;
		this.diag60.TabStop = true;
		this.diag60.Text = ">= 60%";
		this.diag60.UseVisualStyleBackColor = true;
		this.diag90.AutoSize = true;
		this.diag90.Location = new System.Drawing.Point(27, 51);
		this.diag90.Name = "diag90";
		this.diag90.Size = new System.Drawing.Size(60, 17);
		this.diag90.TabIndex = 5;
		this.diag90.TabStop = true;
		this.diag90.Text = ">= 90%";
		this.diag90.UseVisualStyleBackColor = true;
		this.diag99.AutoSize = true;
		this.diag99.Location = new System.Drawing.Point(27, 28);
		this.diag99.Name = "diag99";
		this.diag99.Size = new System.Drawing.Size(60, 17);
		this.diag99.TabIndex = 4;
		this.diag99.TabStop = true;
		this.diag99.Text = ">= 99%";
		this.diag99.UseVisualStyleBackColor = true;
		this.groupBox1.Controls.Add(this.sensors);
		this.groupBox1.Controls.Add(this.logic);
		this.groupBox1.Location = new System.Drawing.Point(25, 17);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(212, 78);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Subsystem type";
		this.sensors.AutoSize = true;
		this.sensors.Location = new System.Drawing.Point(20, 51);
		this.sensors.Name = "sensors";
		this.sensors.Size = new System.Drawing.Size(142, 17);
		this.sensors.TabIndex = 3;
		this.sensors.TabStop = true;
		this.sensors.Text = "Sensors or final elements";
		this.sensors.UseVisualStyleBackColor = true;
		this.logic.AutoSize = true;
		this.logic.Location = new System.Drawing.Point(20, 28);
		this.logic.Name = "logic";
		this.logic.Size = new System.Drawing.Size(103, 17);
		this.logic.TabIndex = 2;
		this.logic.TabStop = true;
		this.logic.Text = "Logic subsystem";
		this.logic.UseVisualStyleBackColor = true;
		this.tabPage2.Controls.Add(this.separation5);
		this.tabPage2.Controls.Add(this.separation4);
		this.tabPage2.Controls.Add(this.separation3);
		this.tabPage2.Controls.Add(this.separation2);
		this.tabPage2.Controls.Add(this.separation1);
		this.tabPage2.Location = new System.Drawing.Point(4, 22);
		this.tabPage2.Name = "tabPage2";
		this.tabPage2.Size = new System.Drawing.Size(539, 310);
		this.tabPage2.TabIndex = 1;
		this.tabPage2.Text = "Separation";
		this.tabPage2.UseVisualStyleBackColor = true;
		this.separation5.Location = new System.Drawing.Point(40, 182);
		this.separation5.Name = "separation5";
		this.separation5.Size = new System.Drawing.Size(460, 36);
		this.separation5.TabIndex = 4;
		this.separation5.Text = "Dedicated control electronics with electronics for each channel indoors in separate cabinets";
		this.separation5.UseVisualStyleBackColor = true;
		this.separation4.Location = new System.Drawing.Point(40, 149);
		this.separation4.Name = "separation4";
		this.separation4.Size = new System.Drawing.Size(460, 36);
		this.separation4.TabIndex = 3;
		this.separation4.Text = "Dedicated control electronics with electronics for each channel on separate PCBs";
		this.separation4.UseVisualStyleBackColor = true;
		this.separation3.Location = new System.Drawing.Point(40, 116);
		this.separation3.Name = "separation3";
		this.separation3.Size = new System.Drawing.Size(460, 36);
		this.separation3.TabIndex = 2;
		this.separation3.Text = "Logic subsystem channels in separate cabinets";
		this.separation3.UseVisualStyleBackColor = true;
		this.separation2.Location = new System.Drawing.Point(40, 83);
		this.separation2.Name = "separation2";
		this.separation2.Size = new System.Drawing.Size(460, 36);
		this.separation2.TabIndex = 1;
		this.separation2.Text = "Logic subsystem channels on separate PCBs";
		this.separation2.UseVisualStyleBackColor = true;
		this.separation1.Location = new System.Drawing.Point(40, 50);
		this.separation1.Name = "separation1";
		this.separation1.Size = new System.Drawing.Size(460, 36);
		this.separation1.TabIndex = 0;
		this.separation1.Text = "Signal cables for the channels routed separately at all positions";
		this.separation1.UseVisualStyleBackColor = true;
		this.tabPage3.Controls.Add(this.architectureGroup);
		this.tabPage3.Controls.Add(this.diversity11);
		this.tabPage3.Controls.Add(this.diversity10);
		this.tabPage3.Controls.Add(this.diversity9);
		this.tabPage3.Controls.Add(this.diversity8);
		this.tabPage3.Controls.Add(this.diversity7);
		this.tabPage3.Controls.Add(this.diversity5);
		this.tabPage3.Controls.Add(this.diversity4);
		this.tabPage3.Controls.Add(this.diversity3);
		this.tabPage3.Controls.Add(this.diversity2);
		this.tabPage3.Controls.Add(this.diversity1);
		this.tabPage3.Location = new System.Drawing.Point(4, 22);
		this.tabPage3.Name = "tabPage3";
		this.tabPage3.Size = new System.Drawing.Size(539, 310);
		this.tabPage3.TabIndex = 2;
		this.tabPage3.Text = "Diversity";
		this.tabPage3.UseVisualStyleBackColor = true;
		this.architectureGroup.Controls.Add(this.vote45);
		this.architectureGroup.Controls.Add(this.vote35);
		this.architectureGroup.Controls.Add(this.vote34);
		this.architectureGroup.Controls.Add(this.vote25);
		this.architectureGroup.Controls.Add(this.vote24);
		this.architectureGroup.Controls.Add(this.vote23);
		this.architectureGroup.Controls.Add(this.vote15);
		this.architectureGroup.Controls.Add(this.vote14);
		this.architectureGroup.Controls.Add(this.vote13);
		this.architectureGroup.Controls.Add(this.vote12);
		this.architectureGroup.Location = new System.Drawing.Point(48, 230);
		this.architectureGroup.Name = "architectureGroup";
		this.architectureGroup.Size = new System.Drawing.Size(423, 67);
		this.architectureGroup.TabIndex = 12;
		this.architectureGroup.TabStop = false;
		this.architectureGroup.Text = "Architecture";
		this.vote45.AutoSize = true;
		this.vote45.Location = new System.Drawing.Point(288, 42);
		this.vote45.Name = "vote45";
		this.vote45.Size = new System.Drawing.Size(49, 17);
		this.vote45.TabIndex = 11;
		this.vote45.TabStop = true;
		this.vote45.Text = "4oo5";
		this.vote45.UseVisualStyleBackColor = true;
		this.vote35.AutoSize = true;
		this.vote35.Location = new System.Drawing.Point(221, 42);
		this.vote35.Name = "vote35";
		this.vote35.Size = new System.Drawing.Size(49, 17);
		this.vote35.TabIndex = 10;
		this.vote35.TabStop = true;
		this.vote35.Text = "3oo5";
		this.vote35.UseVisualStyleBackColor = true;
		this.vote34.AutoSize = true;
		this.vote34.Location = new System.Drawing.Point(154, 42);
		this.vote34.Name = "vote34";
		this.vote34.Size = new System.Drawing.Size(49, 17);
		this.vote34.TabIndex = 9;
		this.vote34.TabStop = true;
		this.vote34.Text = "3oo4";
		this.vote34.UseVisualStyleBackColor = true;
		this.vote25.AutoSize = true;
		this.vote25.Location = new System.Drawing.Point(87, 42);
		this.vote25.Name = "vote25";
		this.vote25.Size = new System.Drawing.Size(49, 17);
		this.vote25.TabIndex = 8;
		this.vote25.TabStop = true;
		this.vote25.Text = "2oo5";
		this.vote25.UseVisualStyleBackColor = true;
		this.vote24.AutoSize = true;
		this.vote24.Location = new System.Drawing.Point(20, 42);
		this.vote24.Name = "vote24";
		this.vote24.Size = new System.Drawing.Size(49, 17);
		this.vote24.TabIndex = 7;
		this.vote24.TabStop = true;
		this.vote24.Text = "2oo4";
		this.vote24.UseVisualStyleBackColor = true;
		this.vote23.AutoSize = true;
		this.vote23.Location = new System.Drawing.Point(288, 19);
		this.vote23.Name = "vote23";
		this.vote23.Size = new System.Drawing.Size(49, 17);
		this.vote23.TabIndex = 6;
		this.vote23.TabStop = true;
		this.vote23.Text = "2oo3";
		this.vote23.UseVisualStyleBackColor = true;
		this.vote15.AutoSize = true;
		this.vote15.Location = new System.Drawing.Point(221, 19);
		this.vote15.Name = "vote15";
		this.vote15.Size = new System.Drawing.Size(49, 17);
		this.vote15.TabIndex = 5;
		this.vote15.TabStop = true;
		this.vote15.Text = "1oo5";
		this.vote15.UseVisualStyleBackColor = true;
		this.vote14.AutoSize = true;
		this.vote14.Location = new System.Drawing.Point(154, 19);
		this.vote14.Name = "vote14";
		this.vote14.Size = new System.Drawing.Size(49, 17);
		this.vote14.TabIndex = 4;
		this.vote14.TabStop = true;
		this.vote14.Text = "1oo4";
		this.vote14.UseVisualStyleBackColor = true;
		this.vote13.AutoSize = true;
		this.vote13.Location = new System.Drawing.Point(87, 19);
		this.vote13.Name = "vote13";
		this.vote13.Size = new System.Drawing.Size(49, 17);
		this.vote13.TabIndex = 3;
		this.vote13.TabStop = true;
		this.vote13.Text = "1oo3";
		this.vote13.UseVisualStyleBackColor = true;
		this.vote12.AutoSize = true;
		this.vote12.Location = new System.Drawing.Point(20, 19);
		this.vote12.Name = "vote12";
		this.vote12.Size = new System.Drawing.Size(49, 17);
		this.vote12.TabIndex = 2;
		this.vote12.TabStop = true;
		this.vote12.Text = "1oo2";
		this.vote12.UseVisualStyleBackColor = true;
		this.diversity11.AutoSize = true;
		this.diversity11.Location = new System.Drawing.Point(53, 185);
		this.diversity11.Name = "diversity11";
		this.diversity11.Size = new System.Drawing.Size(394, 17);
		this.diversity11.TabIndex = 11;
		this.diversity11.Text = "Maintenance on each channel carried out by different people at different times";
		this.diversity11.UseVisualStyleBackColor = true;
		this.diversity10.AutoSize = true;
		this.diversity10.Location = new System.Drawing.Point(53, 165);
		this.diversity10.Name = "diversity10";
		this.diversity10.Size = new System.Drawing.Size(400, 17);
		this.diversity10.TabIndex = 10;
		this.diversity10.Text = "Separate test methods and people used for each channel during commissioning";
		this.diversity10.UseVisualStyleBackColor = true;
		this.diversity9.AutoSize = true;
		this.diversity9.Location = new System.Drawing.Point(53, 145);
		this.diversity9.Name = "diversity9";
		this.diversity9.Size = new System.Drawing.Size(330, 17);
		this.diversity9.TabIndex = 9;
		this.diversity9.Text = "Channels designed by different designers with no communication";
		this.diversity9.UseVisualStyleBackColor = true;
		this.diversity8.AutoSize = true;
		this.diversity8.Location = new System.Drawing.Point(53, 125);
		this.diversity8.Name = "diversity8";
		this.diversity8.Size = new System.Drawing.Size(437, 17);
		this.diversity8.TabIndex = 8;
		this.diversity8.Text = "Medium diversity used, for example hardware diagnostic tests using different technology";
		this.diversity8.UseVisualStyleBackColor = true;
		this.diversity7.AutoSize = true;
		this.diversity7.Location = new System.Drawing.Point(53, 105);
		this.diversity7.Name = "diversity7";
		this.diversity7.Size = new System.Drawing.Size(425, 17);
		this.diversity7.TabIndex = 7;
		this.diversity7.Text = "Low diversity used, for example hardware diagnostic tests using the same technology";
		this.diversity7.UseVisualStyleBackColor = true;
		this.diversity5.AutoSize = true;
		this.diversity5.Location = new System.Drawing.Point(53, 205);
		this.diversity5.Name = "diversity5";
		this.diversity5.Size = new System.Drawing.Size(303, 17);
		this.diversity5.TabIndex = 5;
		this.diversity5.Text = "Channels employ enhanced redundancy greater than 1oo2";
		this.diversity5.UseVisualStyleBackColor = true;
		this.diversity5.CheckedChanged += new System.EventHandler(diversity5_CheckedChanged);
		this.diversity4.AutoSize = true;
		this.diversity4.Location = new System.Drawing.Point(53, 85);
		this.diversity4.Name = "diversity4";
		this.diversity4.Size = new System.Drawing.Size(383, 17);
		this.diversity4.TabIndex = 4;
		this.diversity4.Text = "Devices employ different electrical principles/designs or different technology";
		this.diversity4.UseVisualStyleBackColor = true;
		this.diversity3.AutoSize = true;
		this.diversity3.Location = new System.Drawing.Point(53, 65);
		this.diversity3.Name = "diversity3";
		this.diversity3.Size = new System.Drawing.Size(347, 17);
		this.diversity3.TabIndex = 3;
		this.diversity3.Text = "Devices employ different physical principles for the sensing elements";
		this.diversity3.UseVisualStyleBackColor = true;
		this.diversity2.AutoSize = true;
		this.diversity2.Location = new System.Drawing.Point(53, 45);
		this.diversity2.Name = "diversity2";
		this.diversity2.Size = new System.Drawing.Size(259, 17);
		this.diversity2.TabIndex = 2;
		this.diversity2.Text = "Channels employ different electronic technologies";
		this.diversity2.UseVisualStyleBackColor = true;
		this.diversity1.AutoSize = true;
		this.diversity1.Location = new System.Drawing.Point(53, 25);
		this.diversity1.Name = "diversity1";
		this.diversity1.Size = new System.Drawing.Size(255, 17);
		this.diversity1.TabIndex = 1;
		this.diversity1.Text = "Channels employ different electrical technologies";
		this.diversity1.UseVisualStyleBackColor = true;
		this.tabPage4.Controls.Add(this.complexity6);
		this.tabPage4.Controls.Add(this.complexity5);
		this.tabPage4.Controls.Add(this.complexity4);
		this.tabPage4.Controls.Add(this.complexity3);
		this.tabPage4.Controls.Add(this.complexity2);
		this.tabPage4.Controls.Add(this.complexity1);
		this.tabPage4.Location = new System.Drawing.Point(4, 22);
		this.tabPage4.Name = "tabPage4";
		this.tabPage4.Size = new System.Drawing.Size(539, 310);
		this.tabPage4.TabIndex = 3;
		this.tabPage4.Text = "Complexity";
		this.tabPage4.UseVisualStyleBackColor = true;
		this.complexity6.Location = new System.Drawing.Point(40, 250);
		this.complexity6.Name = "complexity6";
		this.complexity6.Size = new System.Drawing.Size(460, 54);
		this.complexity6.TabIndex = 5;
		this.complexity6.Text = "All devices/components are conservatively rated (for example by a factor of 2 or more)";
		this.complexity6.UseVisualStyleBackColor = true;
		this.complexity5.Location = new System.Drawing.Point(40, 203);
		this.complexity5.Name = "complexity5";
		this.complexity5.Size = new System.Drawing.Size(460, 54);
		this.complexity5.TabIndex = 4;
		this.complexity5.Text = "Inputs and outputs are protected from potential levels of over-voltage and over-current";
		this.complexity5.UseVisualStyleBackColor = true;
		this.complexity4.Location = new System.Drawing.Point(40, 156);
		this.complexity4.Name = "complexity4";
		this.complexity4.Size = new System.Drawing.Size(460, 54);
		this.complexity4.TabIndex = 3;
		this.complexity4.Text = "The system is simple, for example no more than 10 inputs or outputs per channel";
		this.complexity4.UseVisualStyleBackColor = true;
		this.complexity3.Location = new System.Drawing.Point(40, 109);
		this.complexity3.Name = "complexity3";
		this.complexity3.Size = new System.Drawing.Size(460, 54);
		this.complexity3.TabIndex = 2;
		this.complexity3.Text = "There is more than 5 years experience with the same hardware used in similar environments";
		this.complexity3.UseVisualStyleBackColor = true;
		this.complexity2.Location = new System.Drawing.Point(40, 62);
		this.complexity2.Name = "complexity2";
		this.complexity2.Size = new System.Drawing.Size(460, 54);
		this.complexity2.TabIndex = 1;
		this.complexity2.Text = "Design is based on techniques used in equipment that has been used successfully in the field for more than 5 years";
		this.complexity2.UseVisualStyleBackColor = true;
		this.complexity1.Location = new System.Drawing.Point(40, 15);
		this.complexity1.Name = "complexity1";
		this.complexity1.Size = new System.Drawing.Size(460, 54);
		this.complexity1.TabIndex = 0;
		this.complexity1.Text = "Cross-connection between channels precludes the exchange of any information other than that used for diagnostic testing or voting purposes";
		this.complexity1.UseVisualStyleBackColor = true;
		this.tabPage5.Controls.Add(this.assessment3);
		this.tabPage5.Controls.Add(this.assessment2);
		this.tabPage5.Controls.Add(this.assessment1);
		this.tabPage5.Location = new System.Drawing.Point(4, 22);
		this.tabPage5.Name = "tabPage5";
		this.tabPage5.Size = new System.Drawing.Size(539, 310);
		this.tabPage5.TabIndex = 4;
		this.tabPage5.Text = "Assessment";
		this.tabPage5.UseVisualStyleBackColor = true;
		this.assessment3.Location = new System.Drawing.Point(40, 142);
		this.assessment3.Name = "assessment3";
		this.assessment3.Size = new System.Drawing.Size(460, 54);
		this.assessment3.TabIndex = 2;
		this.assessment3.Text = "All field failures have been fully analysed with feedback into the design (with documentary evidence available)";
		this.assessment3.UseVisualStyleBackColor = true;
		this.assessment2.Location = new System.Drawing.Point(40, 91);
		this.assessment2.Name = "assessment2";
		this.assessment2.Size = new System.Drawing.Size(460, 54);
		this.assessment2.TabIndex = 1;
		this.assessment2.Text = "Common cause failures have been considered in design reviews with the results fed back into the design (with documentary evidence available)";
		this.assessment2.UseVisualStyleBackColor = true;
		this.assessment1.Location = new System.Drawing.Point(40, 40);
		this.assessment1.Name = "assessment1";
		this.assessment1.Size = new System.Drawing.Size(460, 54);
		this.assessment1.TabIndex = 0;
		this.assessment1.Text = "The results of the FMEA or fault tree analysis have been examined to establish sources of common cause failure that have then been eliminated by design";
		this.assessment1.UseVisualStyleBackColor = true;
		this.tabPage6.Controls.Add(this.procedures6);
		this.tabPage6.Controls.Add(this.procedures5);
		this.tabPage6.Controls.Add(this.procedures4);
		this.tabPage6.Controls.Add(this.procedures3);
		this.tabPage6.Controls.Add(this.procedures2);
		this.tabPage6.Controls.Add(this.procedures1);
		this.tabPage6.Location = new System.Drawing.Point(4, 22);
		this.tabPage6.Name = "tabPage6";
		this.tabPage6.Size = new System.Drawing.Size(539, 310);
		this.tabPage6.TabIndex = 5;
		this.tabPage6.Text = "Procedures";
		this.tabPage6.UseVisualStyleBackColor = true;
		this.procedures6.Location = new System.Drawing.Point(40, 249);
		this.procedures6.Name = "procedures6";
		this.procedures6.Size = new System.Drawing.Size(460, 54);
		this.procedures6.TabIndex = 5;
		this.procedures6.Text = "The system diagnostic tests report failures to the level of a field replaceable module";
		this.procedures6.UseVisualStyleBackColor = true;
		this.procedures5.Location = new System.Drawing.Point(40, 202);
		this.procedures5.Name = "procedures5";
		this.procedures5.Size = new System.Drawing.Size(460, 54);
		this.procedures5.TabIndex = 4;
		this.procedures5.Text = "The system reports failures to the level of a field-replaceable module";
		this.procedures5.UseVisualStyleBackColor = true;
		this.procedures4.Location = new System.Drawing.Point(40, 155);
		this.procedures4.Name = "procedures4";
		this.procedures4.Size = new System.Drawing.Size(460, 54);
		this.procedures4.TabIndex = 3;
		this.procedures4.Text = "Maintenance of PCBs, etc. is carried out off-site at a qualified repair centre and repaired items receive a full pre-installation testing";
		this.procedures4.UseVisualStyleBackColor = true;
		this.procedures3.Location = new System.Drawing.Point(40, 108);
		this.procedures3.Name = "procedures3";
		this.procedures3.Size = new System.Drawing.Size(460, 54);
		this.procedures3.TabIndex = 2;
		this.procedures3.Text = "The documented maintenance procedures specify that all parts of redundant systems intended to be independent of each other are not to be relocated";
		this.procedures3.UseVisualStyleBackColor = true;
		this.procedures2.Location = new System.Drawing.Point(40, 61);
		this.procedures2.Name = "procedures2";
		this.procedures2.Size = new System.Drawing.Size(460, 54);
		this.procedures2.TabIndex = 1;
		this.procedures2.Text = "Procedures are in place to ensure that maintenance of the independent channels is staggered and diagnostic tests are completed before starting maintenance on another channel";
		this.procedures2.UseVisualStyleBackColor = true;
		this.procedures1.Location = new System.Drawing.Point(40, 14);
		this.procedures1.Name = "procedures1";
		this.procedures1.Size = new System.Drawing.Size(460, 54);
		this.procedures1.TabIndex = 0;
		this.procedures1.Text = "A written system of work is available to ensure that all component failures (or degradations) are detected, the root causes established and similar items inspected";
		this.procedures1.UseVisualStyleBackColor = true;
		this.tabPage7.Controls.Add(this.competence2);
		this.tabPage7.Controls.Add(this.competence1);
		this.tabPage7.Location = new System.Drawing.Point(4, 22);
		this.tabPage7.Name = "tabPage7";
		this.tabPage7.Size = new System.Drawing.Size(539, 310);
		this.tabPage7.TabIndex = 6;
		this.tabPage7.Text = "Competence";
		this.tabPage7.UseVisualStyleBackColor = true;
		this.competence2.Location = new System.Drawing.Point(40, 102);
		this.competence2.Name = "competence2";
		this.competence2.Size = new System.Drawing.Size(460, 54);
		this.competence2.TabIndex = 1;
		this.competence2.Text = "Maintainers have been trained (with training documentation) to understand the causes and consequences of common cause failures";
		this.competence2.UseVisualStyleBackColor = true;
		this.competence1.Location = new System.Drawing.Point(40, 51);
		this.competence1.Name = "competence1";
		this.competence1.Size = new System.Drawing.Size(460, 54);
		this.competence1.TabIndex = 0;
		this.competence1.Text = "Designers have been trained (with training documentation) to understand the causes and consequences of common cause failures";
		this.competence1.UseVisualStyleBackColor = true;
		this.tabPage8.Controls.Add(this.control3);
		this.tabPage8.Controls.Add(this.control2);
		this.tabPage8.Controls.Add(this.control1);
		this.tabPage8.Location = new System.Drawing.Point(4, 22);
		this.tabPage8.Name = "tabPage8";
		this.tabPage8.Size = new System.Drawing.Size(539, 310);
		this.tabPage8.TabIndex = 7;
		this.tabPage8.Text = "Environmental Control";
		this.tabPage8.UseVisualStyleBackColor = true;
		this.control3.Location = new System.Drawing.Point(58, 152);
		this.control3.Name = "control3";
		this.control3.Size = new System.Drawing.Size(460, 54);
		this.control3.TabIndex = 2;
		this.control3.Text = "All signal and power cables are separate at all positions";
		this.control3.UseVisualStyleBackColor = true;
		this.control2.Location = new System.Drawing.Point(58, 101);
		this.control2.Name = "control2";
		this.control2.Size = new System.Drawing.Size(460, 54);
		this.control2.TabIndex = 1;
		this.control2.Text = "The system is likely to operate always within the range of temperature, humiditiy, corrosion, dust vibration, etc. over which it has been tested, without external environmental control";
		this.control2.UseVisualStyleBackColor = true;
		this.control1.Location = new System.Drawing.Point(58, 50);
		this.control1.Name = "control1";
		this.control1.Size = new System.Drawing.Size(460, 54);
		this.control1.TabIndex = 0;
		this.control1.Text = "Personnel access is limited (for example locked cabinets, inaccessible position)";
		this.control1.UseVisualStyleBackColor = true;
		this.tabPage9.Controls.Add(this.testing1);
		this.tabPage9.Location = new System.Drawing.Point(4, 22);
		this.tabPage9.Name = "tabPage9";
		this.tabPage9.Size = new System.Drawing.Size(539, 310);
		this.tabPage9.TabIndex = 8;
		this.tabPage9.Text = "Environmental Testing";
		this.tabPage9.UseVisualStyleBackColor = true;
		this.testing1.Location = new System.Drawing.Point(40, 53);
		this.testing1.Name = "testing1";
		this.testing1.Size = new System.Drawing.Size(460, 84);
		this.testing1.TabIndex = 0;
		this.testing1.Text = "The system has been tested for immunity to all relevant environmental influences (for example EMC, temperature, vibration, shock, humidity) to an appropriate level as specified in recognised standards";
		this.testing1.UseVisualStyleBackColor = true;
		this.cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancel.Location = new System.Drawing.Point(483, 354);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(75, 23);
		this.cancel.TabIndex = 32;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = true;
		this.ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.ok.Location = new System.Drawing.Point(402, 354);
		this.ok.Name = "ok";
		this.ok.Size = new System.Drawing.Size(75, 23);
		this.ok.TabIndex = 31;
		this.ok.Text = "OK";
		this.ok.UseVisualStyleBackColor = true;
		this.ok.Click += new System.EventHandler(ok_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(571, 388);
		base.Controls.Add(this.cancel);
		base.Controls.Add(this.ok);
		base.Controls.Add(this.competenceTab);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.HelpButton = true;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "CCFIECForm";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "IEC 61508=6 CCF Determination";
		base.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(CCFIECForm_HelpButtonClicked);
		base.Load += new System.EventHandler(CCFIECForm_Load);
		base.HelpRequested += new System.Windows.Forms.HelpEventHandler(CCFIECForm_HelpRequested);
		this.competenceTab.ResumeLayout(false);
		this.tabPage1.ResumeLayout(false);
		this.groupBox3.ResumeLayout(false);
		this.groupBox3.PerformLayout();
		this.groupBox4.ResumeLayout(false);
		this.groupBox4.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.tabPage2.ResumeLayout(false);
		this.tabPage3.ResumeLayout(false);
		this.tabPage3.PerformLayout();
		this.architectureGroup.ResumeLayout(false);
		this.architectureGroup.PerformLayout();
		this.tabPage4.ResumeLayout(false);
		this.tabPage5.ResumeLayout(false);
		this.tabPage6.ResumeLayout(false);
		this.tabPage7.ResumeLayout(false);
		this.tabPage8.ResumeLayout(false);
		this.tabPage9.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}
