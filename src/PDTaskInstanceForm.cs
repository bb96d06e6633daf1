/*
 * Edits one Link's task assignment, notes and quantity inside a FaultTreeModel. The constructor
 * stores the project and link, and Load fills every control through LoadSection(0); later handlers
 * reload only the task list with LoadSection(3) after they change link.TaskIndex. The task choice
 * is written to the link at once by the combo, the select button and the new button. Notes and
 * quantity reach the link only on OK. The new and edit buttons work on
 * StartupManager.GetCurrentProject() rather than the stored project, then reset trees, notify
 * PDTASK and PDBLOCK changes and redraw the chart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class PDTaskInstanceForm : System.Windows.Forms.Form
{
    private FaultTreeModel              project = null;
    private Link                        link = null;
    private System.ComponentModel.IContainer ComponentContainer = null;
    private System.Windows.Forms.Button editTaskButton;
    private System.Windows.Forms.Button newTaskButton;
    private System.Windows.Forms.Button selectTaskButton;
    private System.Windows.Forms.Label taskLabel;
    private System.Windows.Forms.ComboBox taskCombo;
    private System.Windows.Forms.ImageList ImageListIcons;
    private System.Windows.Forms.TextBox notes;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button cancel;
    private System.Windows.Forms.Button OkButton;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox quantity;
    private System.Windows.Forms.ToolTip toolTip;

    public PDTaskInstanceForm(
        FaultTreeModel   currentProject, 
        Link            currentLink)
    {
        //
        //Required for supporting the Windows Form Designer
        //
        InitializeComponent();
        Service.SetFormLanguage(this, false);

        project = currentProject;
        link    = currentLink;
    }

    private void PDTaskInstanceForm_Load(object sender, System.EventArgs e)
    {
        LoadSection(0);
    }

    /// <summary>
    /// Section 0 fills everything, 1 notes and quantity, 3 the task list, 4 the tooltips; any other
    /// value fills nothing.
    /// </summary>
    private void LoadSection(int section)
    {
        if(section == 0)
        {
            // The length limit is set only on the full load, since it never changes while the
            // dialog is open.
            notes.MaxLength = ProjectDataManager.RowLimit;     
        }

        if(section == 0 || section == 1)
        {
            notes.Text = link.Notes;
            quantity.Text = ValueConverter.FormatNumber(link.Quantity);
        }

        if(section == 0 || section == 3)
        {
            taskCombo.BeginUpdate();
            taskCombo.Items.Clear();
            // The not-set entry lets a link with TaskIndex -1 show a selection.
            taskCombo.Items.Add(ValueConverter.GetNotSetLabel());

            PdTask task;

            int i;
            for(i = 0; i < project.PdTaskCount(); i++)
            {
                task = project.GetPdTask(i);
                taskCombo.Items.Add(task.Name);
            }

            // The combo is Sorted, so item positions do not follow task indexes; the selection is
            // found by name instead. A name that is not found gives -1, which clears the
            // selection.
            int index = -1;
            if(link.TaskIndex == -1)
            {
                index = taskCombo.FindStringExact(ValueConverter.GetNotSetLabel());
            }
            else
            {
                PdTask assignedTask = project.GetPdTask(link.TaskIndex);
                index = taskCombo.FindStringExact(assignedTask.Name);
            }

            // BeginUpdate does not stop events, so this fires taskCombo_SelectedIndexChanged,
            // which maps the name back to an index and may write it to the link.
            taskCombo.SelectedIndex = index;
            taskCombo.EndUpdate();
        }

        if(section == 0 || section == 4)
        {
            toolTip.SetToolTip(selectTaskButton, Translator.Translate("Select an existing task"));     
            toolTip.SetToolTip(newTaskButton, Translator.Translate("Create a new task"));
            toolTip.SetToolTip(editTaskButton, Translator.Translate("Edit the assigned task properties"));
        }
    }

    private void OkButton_Click(object sender, System.EventArgs e)
    {
        // Fields are written before validation; a failed Validate restores them and leaves the
        // dialog open.
        string oldNotes = link.Notes;
        double oldQuantity = link.Quantity;
        link.Notes = notes.Text.Trim();
        link.Quantity = ValueConverter.ParseDouble(quantity.Text);

        if(link.Validate() == true)
        {
            this.DialogResult = DialogResult.OK;
        }
        else
        {
            link.Notes = oldNotes;
            link.Quantity = oldQuantity;
        }
    }

    private void selectTaskButton_Click(object sender, System.EventArgs e)
    {
        // The picker opens on the link's current task.
        ObjectSlot current = new ObjectSlot(FaultTreeModel.ObjectType.PDTASK, project, link.TaskIndex, -1, -1);
        ObjectSlot selected = project.SelectObject(current);

        // A result of another kind, or the same task, leaves the link and the list untouched.
        if(selected.Kind == FaultTreeModel.ObjectType.PDTASK && link.TaskIndex != selected.Index)
        {
            link.TaskIndex = selected.Index;
            LoadSection(3);
        }
    }

    private void taskCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // With nothing selected the empty string is looked up. The not-set entry's text is looked
        // up like any task name, and whatever FindPdTask returns becomes the link's index.
        string str = "";

        if(taskCombo.SelectedIndex >= 0)
        {
            str = (string)taskCombo.Items[taskCombo.SelectedIndex];
        }

        int index = project.FindPdTask(str);

        if(index != link.TaskIndex)
        {
            link.TaskIndex = index;
        }
    }

    private void newTaskButton_Click(object sender, System.EventArgs e)
    {
        FaultTreeModel currentProject = StartupManager.GetCurrentProject();
        // The new task's default name comes from the project's code generator for PDTASK objects.
        string taskname = currentProject.GetObjectCode(FaultTreeModel.ObjectType.PDTASK);

        PdTask task = new PdTask(taskname);

        // Index -1 tells the task form that this task is not stored yet. The form edits the
        // detached object, so Cancel adds nothing.
        PDTaskForm taskForm = new PDTaskForm(currentProject, -1, task);
        taskForm.ShowDialog();

        if(taskForm.DialogResult == System.Windows.Forms.DialogResult.OK)
        {
            // The task is stored under its name first, then all edited fields are copied onto the
            // stored entry.
            int index = currentProject.AddPdTask(task.Name);
            PdTask storedTask = currentProject.GetPdTask(index);

            storedTask.CopyFrom(task);
            // The link is assigned before the trees are rebuilt, which label it with its task.
            link.TaskIndex = index;

            TreeViewBuilder.ResetTrees();
            ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.PDTASK);
            ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.PDBLOCK);

            ChartPlotter.UpdateChart2();

            // This reload makes the new name appear in the list and become selected.
            LoadSection(3);
        }
    }

    private void editTaskButton_Click(object sender, System.EventArgs e)
    {
        // With no assigned task there is nothing to edit.
        if(link.TaskIndex == -1)
        {
            return;
        }

        FaultTreeModel currentProject = StartupManager.GetCurrentProject();

        PdTask task = currentProject.GetPdTask(link.TaskIndex);
        // Editing a copy keeps the stored task unchanged if the form is cancelled; the copy is
        // written back only on OK.
        PdTask editedTask = new PdTask("");
        editedTask.CopyFrom(task);

        PDTaskForm taskForm = new PDTaskForm(currentProject, link.TaskIndex, editedTask);
        taskForm.ShowDialog();

        if(taskForm.DialogResult == DialogResult.OK)
        {
            task.CopyFrom(editedTask);

            TreeViewBuilder.ResetTrees();
            ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.PDTASK);
            ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.PDBLOCK);

            ChartPlotter.UpdateChart2();

            // Unlike creating a task, an edit also redraws the diagram, because an existing task
            // may already be shown there.
            DiagramRenderer.RefreshDiagram();
        }
    }

    private void PDTaskInstanceForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
    {
        HelpLauncher.ShowHelp("PD_Task_Instance_Form.htm");
    }

    private void PDTaskInstanceForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Cancelling the event skips the standard click-for-help cursor mode and opens the help
        // page at once.
        e.Cancel = true;
        HelpLauncher.ShowHelp("PD_Task_Instance_Form.htm");
    }

    protected override void Dispose(bool disposing)
    {
        // The container owns the ImageList and ToolTip, so disposing it frees both.
        if(disposing && ComponentContainer != null)
        {
            ComponentContainer.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.ComponentContainer = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDTaskInstanceForm));
        this.editTaskButton = new System.Windows.Forms.Button();
        this.ImageListIcons = new System.Windows.Forms.ImageList(this.ComponentContainer);
        this.newTaskButton = new System.Windows.Forms.Button();
        this.selectTaskButton = new System.Windows.Forms.Button();
        this.taskLabel = new System.Windows.Forms.Label();
        this.taskCombo = new System.Windows.Forms.ComboBox();
        this.notes = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.cancel = new System.Windows.Forms.Button();
        this.OkButton = new System.Windows.Forms.Button();
        this.label3 = new System.Windows.Forms.Label();
        this.quantity = new System.Windows.Forms.TextBox();
        this.toolTip = new System.Windows.Forms.ToolTip(this.ComponentContainer);
        this.SuspendLayout();
        // 
        // editTaskButton
        // 
        this.editTaskButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.editTaskButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.editTaskButton.FlatAppearance.BorderSize = 0;
        this.editTaskButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.editTaskButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.editTaskButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.editTaskButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.editTaskButton.ImageIndex = 2;
        this.editTaskButton.ImageList = this.ImageListIcons;
        this.editTaskButton.Location = new System.Drawing.Point(427, 21);
        this.editTaskButton.Margin = new System.Windows.Forms.Padding(0);
        this.editTaskButton.Name = "editTaskButton";
        this.editTaskButton.Size = new System.Drawing.Size(22, 21);
        this.editTaskButton.TabIndex = 3;
        this.editTaskButton.UseVisualStyleBackColor = true;
        this.editTaskButton.Click += new System.EventHandler(this.editTaskButton_Click);
        // 
        // ImageListIcons
        // 
        this.ImageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream")));
        this.ImageListIcons.TransparentColor = System.Drawing.Color.White;
        this.ImageListIcons.Images.SetKeyName(0, "Find.bmp");
        this.ImageListIcons.Images.SetKeyName(1, "NewObject.bmp");
        this.ImageListIcons.Images.SetKeyName(2, "Edit.bmp");
        this.ImageListIcons.Images.SetKeyName(3, "Delete.bmp");
        // 
        // newTaskButton
        // 
        this.newTaskButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.newTaskButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.newTaskButton.FlatAppearance.BorderSize = 0;
        this.newTaskButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.newTaskButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.newTaskButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.newTaskButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.newTaskButton.ImageIndex = 1;
        this.newTaskButton.ImageList = this.ImageListIcons;
        this.newTaskButton.Location = new System.Drawing.Point(405, 21);
        this.newTaskButton.Margin = new System.Windows.Forms.Padding(0);
        this.newTaskButton.Name = "newTaskButton";
        this.newTaskButton.Size = new System.Drawing.Size(22, 21);
        this.newTaskButton.TabIndex = 2;
        this.newTaskButton.UseVisualStyleBackColor = true;
        this.newTaskButton.Click += new System.EventHandler(this.newTaskButton_Click);
        // 
        // selectTaskButton
        // 
        this.selectTaskButton.Cursor = System.Windows.Forms.Cursors.Default;
        this.selectTaskButton.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.selectTaskButton.FlatAppearance.BorderSize = 0;
        this.selectTaskButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.NavajoWhite;
        this.selectTaskButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.selectTaskButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.selectTaskButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.selectTaskButton.ImageIndex = 0;
        this.selectTaskButton.ImageList = this.ImageListIcons;
        this.selectTaskButton.Location = new System.Drawing.Point(383, 21);
        this.selectTaskButton.Margin = new System.Windows.Forms.Padding(0);
        this.selectTaskButton.Name = "selectTaskButton";
        this.selectTaskButton.Size = new System.Drawing.Size(22, 21);
        this.selectTaskButton.TabIndex = 1;
        this.selectTaskButton.UseVisualStyleBackColor = true;
        this.selectTaskButton.Click += new System.EventHandler(this.selectTaskButton_Click);
        // 
        // taskLabel
        // 
        this.taskLabel.Location = new System.Drawing.Point(5, 25);
        this.taskLabel.Name = "taskLabel";
        this.taskLabel.Size = new System.Drawing.Size(69, 13);
        this.taskLabel.TabIndex = 63;
        this.taskLabel.Text = "Task:";
        this.taskLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // taskCombo
        // 
        this.taskCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.taskCombo.FormattingEnabled = true;
        this.taskCombo.Location = new System.Drawing.Point(77, 21);
        this.taskCombo.MaxDropDownItems = 16;
        this.taskCombo.Name = "taskCombo";
        this.taskCombo.Size = new System.Drawing.Size(303, 21);
        this.taskCombo.Sorted = true;
        this.taskCombo.TabIndex = 0;
        this.taskCombo.SelectedIndexChanged += new System.EventHandler(this.taskCombo_SelectedIndexChanged);
        // 
        // notes
        // 
        this.notes.Location = new System.Drawing.Point(77, 74);
        this.notes.Multiline = true;
        this.notes.Name = "notes";
        this.notes.Size = new System.Drawing.Size(372, 118);
        this.notes.TabIndex = 5;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(5, 74);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(69, 13);
        this.label1.TabIndex = 68;
        this.label1.Text = "Notes:";
        this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // cancel
        // 
        this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancel.Location = new System.Drawing.Point(374, 203);
        this.cancel.Name = "cancel";
        this.cancel.Size = new System.Drawing.Size(75, 23);
        this.cancel.TabIndex = 7;
        this.cancel.Text = "Cancel";
        this.cancel.UseVisualStyleBackColor = true;
        // 
        // OkButton
        // 
        this.OkButton.Location = new System.Drawing.Point(293, 203);
        this.OkButton.Name = "ok";
        this.OkButton.Size = new System.Drawing.Size(75, 23);
        this.OkButton.TabIndex = 6;
        this.OkButton.Text = "OK";
        this.OkButton.UseVisualStyleBackColor = true;
        this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(2, 51);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(72, 13);
        this.label3.TabIndex = 72;
        this.label3.Text = "Quantity:";
        this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // quantity
        // 
        this.quantity.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.quantity.Location = new System.Drawing.Point(77, 48);
        this.quantity.Name = "quantity";
        this.quantity.Size = new System.Drawing.Size(69, 20);
        this.quantity.TabIndex = 4;
        // 
        // toolTip
        // 
        this.toolTip.ShowAlways = true;
        // 
        // PDTaskInstanceForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(487, 237);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.quantity);
        this.Controls.Add(this.cancel);
        this.Controls.Add(this.OkButton);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.notes);
        this.Controls.Add(this.editTaskButton);
        this.Controls.Add(this.newTaskButton);
        this.Controls.Add(this.selectTaskButton);
        this.Controls.Add(this.taskLabel);
        this.Controls.Add(this.taskCombo);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.HelpButton = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PDTaskInstanceForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Task Assignment Properties";
        this.Load += new System.EventHandler(this.PDTaskInstanceForm_Load);
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PDTaskInstanceForm_HelpButtonClicked);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PDTaskInstanceForm_HelpRequested);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
