using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using System.Xml.Serialization;
using Calbezo.Reporting;
using Calbezo.Database.ReliabilityWorkbench;

internal class ValidateAnalysisForm : Form
{
   private IContainer components;

   private ListView errorList;
   private ColumnHeader objectTypeColumn;
   private ColumnHeader objectIdColumn;
   private ColumnHeader errorColumn;

   private ImageList imageList;
   private Button button1;
   private Button button2;
   private FaultTreeModel analysis;
   private ValidationResult analysisVerfiyState;
   private bool selectedOnly;

   protected override void Dispose(bool disposing)
   {
      if (disposing && (components != null))
      {
         components.Dispose();
      }
      base.Dispose(disposing);
    }

   private void InitializeComponent()
   {
       this.components = new System.ComponentModel.Container();
       System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidateAnalysisForm));
       this.errorList = new System.Windows.Forms.ListView();
       this.objectTypeColumn = new System.Windows.Forms.ColumnHeader();
       this.objectIdColumn = new System.Windows.Forms.ColumnHeader();
       this.errorColumn = new System.Windows.Forms.ColumnHeader();
       this.imageList = new System.Windows.Forms.ImageList(this.components);
       this.button1 = new System.Windows.Forms.Button();
       this.button2 = new System.Windows.Forms.Button();
       this.SuspendLayout();
       // 
       // errorList
       // 
       this.errorList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                   | System.Windows.Forms.AnchorStyles.Left)
                   | System.Windows.Forms.AnchorStyles.Right)));
       this.errorList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.objectTypeColumn,
            this.objectIdColumn,
            this.errorColumn});
       this.errorList.FullRowSelect = true;
       this.errorList.Location = new System.Drawing.Point(12, 12);
       this.errorList.Name = "errorList";
       this.errorList.Size = new System.Drawing.Size(540, 237);
       this.errorList.SmallImageList = this.imageList;
       this.errorList.TabIndex = 0;
       this.errorList.UseCompatibleStateImageBehavior = false;
       this.errorList.View = System.Windows.Forms.View.Details;
       this.errorList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.errorList_MouseDoubleClick);
       // 
       // objectTypeColumn
       // 
       this.objectTypeColumn.Text = "Object Type";
       this.objectTypeColumn.Width = 100;
       // 
       // objectIdColumn
       // 
       this.objectIdColumn.Text = "Object ID";
       this.objectIdColumn.Width = 160;
       // 
       // errorColumn
       // 
       this.errorColumn.Text = "Error";
       this.errorColumn.Width = 400;
       // 
       // imageList
       // 
       this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
       this.imageList.TransparentColor = System.Drawing.Color.Magenta;
       this.imageList.Images.SetKeyName(0, "Error.bmp");
       this.imageList.Images.SetKeyName(1, "Warning.bmp");
       // 
       // button1
       // 
       this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
       this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
       this.button1.Location = new System.Drawing.Point(477, 255);
       this.button1.Name = "button1";
       this.button1.Size = new System.Drawing.Size(75, 23);
       this.button1.TabIndex = 2;
       this.button1.Text = "Close";
       this.button1.UseVisualStyleBackColor = true;
       // 
       // button2
       // 
       this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
       this.button2.Location = new System.Drawing.Point(12, 255);
       this.button2.Name = "button2";
       this.button2.Size = new System.Drawing.Size(75, 23);
       this.button2.TabIndex = 1;
       this.button2.Text = "Edit...";
       this.button2.UseVisualStyleBackColor = true;
       this.button2.Click += new System.EventHandler(this.button2_Click);
       // 
       // ValidateAnalysisForm
       // 
       this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
       this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
       this.ClientSize = new System.Drawing.Size(564, 290);
       this.Controls.Add(this.button2);
       this.Controls.Add(this.button1);
       this.Controls.Add(this.errorList);
       this.HelpButton = true;
       this.MaximizeBox = false;
       this.MinimizeBox = false;
       this.Name = "ValidateAnalysisForm";
       this.ShowIcon = false;
       this.ShowInTaskbar = false;
       this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
       this.Text = "Verify Model Integrity";
       this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ValidateAnalysisForm_HelpButtonClicked);
       this.Load += new System.EventHandler(this.ValidateAnalysisForm_Load);
       this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ValidateAnalysisForm_HelpRequested);
       this.ResumeLayout(false);

   }

   public ValidateAnalysisForm(FaultTreeModel analysis1, ValidationResult schedState1, bool selOnly)
   {

       InitializeComponent();
       Service.SetFormLanguage(this, false);
       analysis = analysis1;
       analysisVerfiyState = schedState1;
       selectedOnly = selOnly;
   }


   private void ValidateAnalysisForm_Load(object sender, EventArgs e)
   {
      add_error_list(0);
   }

   private void add_error_list(int option)
   {
      if ((option == 0) || (option == 1))
      {
         errorList.BeginUpdate();
         errorList.Items.Clear();

         for (int i = 0; i < analysisVerfiyState.messages.Count; i ++)
         {
            ValidationMessage infoItem = (ValidationMessage)analysisVerfiyState.messages[i];

            if ((!selectedOnly) || (infoItem.IsBlocking))
            {
               string objtype = "";
               string objID = "";
               if ((infoItem.Subject.Kind == FaultTreeModel.ObjectType.MARKOVMODEL) &&
                   (infoItem.Subject.TableKind == TableDefinition.TableKind.MarkovPhase)) /* Markov Phase */
               {
                  MarkovModel M = analysis.GetMarkovModel(infoItem.Subject.Index);

                  objtype = "Phase";
                  ViewSettings phase = M.GetPhase(infoItem.Subject.Row);
                  objID = M.Name + "-" + phase.Title;
               }
               else if ((infoItem.Subject.Kind == FaultTreeModel.ObjectType.MARKOVMODEL) &&
                        (infoItem.Subject.TableKind == TableDefinition.TableKind.NodeHit)) /* Markov State */
               {
                  MarkovModel M = analysis.GetMarkovModel(infoItem.Subject.Index);

                  objtype = "State";
                  Box sta = M.GetState(infoItem.Subject.Row);
                  objID = M.Name + "-" + sta.Name;

               }
               else
               {
                  objtype = FaultTreeModel.GetObjectKindName(infoItem.Subject.Kind);
                  objID = analysis.GetLabel(infoItem.Subject.Kind, infoItem.Subject.Index);
               }

               ListViewItem item1 = errorList.Items.Add(objtype);

               if (infoItem.IsBlocking)
               {
                  item1.ImageIndex = 0;
               }
               else
               {
                  item1.ImageIndex = 1;
               }

               item1.Tag = i;
               item1.SubItems.Add(objID);
               item1.SubItems.Add(infoItem.Message);
            }
         }

         errorList.EndUpdate();
      }
   }

   private void ValidateAnalysisForm_HelpRequested(object sender, HelpEventArgs e)
   {
      HelpLauncher.ShowHelp("Validate_Analysis_Form.htm");
   }

   private void ValidateAnalysisForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
   {
      e.Cancel = true;
      HelpLauncher.ShowHelp("Validate_Analysis_Form.htm");
   }

   private void button2_Click(object sender, System.EventArgs e)
   {
      go_to_item();
   }

   private void errorList_MouseDoubleClick(object sender, MouseEventArgs e)
   {
      go_to_item();
   }

   private void go_to_item()
   {
      if (errorList.SelectedItems.Count > 0)
      {
         int splitIndex = (int)errorList.SelectedItems[0].Tag;

         if (splitIndex > -1 && splitIndex < analysisVerfiyState.messages.Count)
         {
            ValidationMessage infoItem = (ValidationMessage)analysisVerfiyState.messages[splitIndex];

            if (infoItem.Subject.IsEnabled)
               DiagramRenderer.ParentForm.GoToDiagramItem(infoItem.Subject);
            else
               DiagramRenderer.ParentForm.GoToListItem(infoItem.Subject);
            add_error_list(1);
         }

      }
   }

}
