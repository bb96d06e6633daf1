namespace ReliabilityWorkbench
{
    partial class GrowthManualForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.parLab1 = new System.Windows.Forms.Label();
            this.parScroll1 = new System.Windows.Forms.NumericUpDown();
            this.par1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.par2 = new System.Windows.Forms.TextBox();
            this.parScroll2 = new System.Windows.Forms.NumericUpDown();
            this.parLab2 = new System.Windows.Forms.Label();
            this.par3 = new System.Windows.Forms.TextBox();
            this.parScroll3 = new System.Windows.Forms.NumericUpDown();
            this.parLab3 = new System.Windows.Forms.Label();
            this.par4 = new System.Windows.Forms.TextBox();
            this.parScroll4 = new System.Windows.Forms.NumericUpDown();
            this.parLab4 = new System.Windows.Forms.Label();
            this.par5 = new System.Windows.Forms.TextBox();
            this.parScroll5 = new System.Windows.Forms.NumericUpDown();
            this.parLab5 = new System.Windows.Forms.Label();
            this.par6 = new System.Windows.Forms.TextBox();
            this.parScroll6 = new System.Windows.Forms.NumericUpDown();
            this.parLab6 = new System.Windows.Forms.Label();
            this.par7 = new System.Windows.Forms.TextBox();
            this.parScroll7 = new System.Windows.Forms.NumericUpDown();
            this.parLab7 = new System.Windows.Forms.Label();
            this.par8 = new System.Windows.Forms.TextBox();
            this.parScroll8 = new System.Windows.Forms.NumericUpDown();
            this.parLab8 = new System.Windows.Forms.Label();
            this.par9 = new System.Windows.Forms.TextBox();
            this.parScroll9 = new System.Windows.Forms.NumericUpDown();
            this.parLab9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll9)).BeginInit();
            this.SuspendLayout();
            // 
            // parLab1
            // 
            this.parLab1.Location = new System.Drawing.Point(6, 14);
            this.parLab1.Name = "parLab1";
            this.parLab1.Size = new System.Drawing.Size(100, 15);
            this.parLab1.TabIndex = 0;
            this.parLab1.Text = "label1";
            this.parLab1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // parScroll1
            // 
            this.parScroll1.DecimalPlaces = 3;
            this.parScroll1.Location = new System.Drawing.Point(211, 11);
            this.parScroll1.Name = "parScroll1";
            this.parScroll1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll1.Size = new System.Drawing.Size(18, 20);
            this.parScroll1.TabIndex = 9;
            this.parScroll1.ValueChanged += new System.EventHandler(this.parScroll1_ValueChanged);
            // 
            // par1
            // 
            this.par1.Location = new System.Drawing.Point(110, 11);
            this.par1.Name = "par1";
            this.par1.Size = new System.Drawing.Size(100, 20);
            this.par1.TabIndex = 0;
            this.par1.TextChanged += new System.EventHandler(this.par1_TextChanged);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(82, 280);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 18;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // par2
            // 
            this.par2.Location = new System.Drawing.Point(110, 37);
            this.par2.Name = "par2";
            this.par2.Size = new System.Drawing.Size(100, 20);
            this.par2.TabIndex = 1;
            this.par2.TextChanged += new System.EventHandler(this.par2_TextChanged);
            // 
            // parScroll2
            // 
            this.parScroll2.DecimalPlaces = 3;
            this.parScroll2.Location = new System.Drawing.Point(211, 37);
            this.parScroll2.Name = "parScroll2";
            this.parScroll2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll2.Size = new System.Drawing.Size(18, 20);
            this.parScroll2.TabIndex = 10;
            this.parScroll2.ValueChanged += new System.EventHandler(this.parScroll2_ValueChanged);
            // 
            // parLab2
            // 
            this.parLab2.Location = new System.Drawing.Point(6, 40);
            this.parLab2.Name = "parLab2";
            this.parLab2.Size = new System.Drawing.Size(100, 15);
            this.parLab2.TabIndex = 5;
            this.parLab2.Text = "label1";
            this.parLab2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // par3
            // 
            this.par3.Location = new System.Drawing.Point(110, 63);
            this.par3.Name = "par3";
            this.par3.Size = new System.Drawing.Size(100, 20);
            this.par3.TabIndex = 2;
            this.par3.TextChanged += new System.EventHandler(this.par3_TextChanged);
            // 
            // parScroll3
            // 
            this.parScroll3.DecimalPlaces = 3;
            this.parScroll3.Location = new System.Drawing.Point(211, 63);
            this.parScroll3.Name = "parScroll3";
            this.parScroll3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll3.Size = new System.Drawing.Size(18, 20);
            this.parScroll3.TabIndex = 11;
            this.parScroll3.ValueChanged += new System.EventHandler(this.parScroll3_ValueChanged);
            // 
            // parLab3
            // 
            this.parLab3.Location = new System.Drawing.Point(6, 66);
            this.parLab3.Name = "parLab3";
            this.parLab3.Size = new System.Drawing.Size(100, 15);
            this.parLab3.TabIndex = 8;
            this.parLab3.Text = "label1";
            this.parLab3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // par4
            // 
            this.par4.Location = new System.Drawing.Point(110, 100);
            this.par4.Name = "par4";
            this.par4.Size = new System.Drawing.Size(100, 20);
            this.par4.TabIndex = 3;
            this.par4.TextChanged += new System.EventHandler(this.par4_TextChanged);
            // 
            // parScroll4
            // 
            this.parScroll4.DecimalPlaces = 3;
            this.parScroll4.Location = new System.Drawing.Point(211, 100);
            this.parScroll4.Name = "parScroll4";
            this.parScroll4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll4.Size = new System.Drawing.Size(18, 20);
            this.parScroll4.TabIndex = 12;
            this.parScroll4.ValueChanged += new System.EventHandler(this.parScroll4_ValueChanged);
            // 
            // parLab4
            // 
            this.parLab4.Location = new System.Drawing.Point(6, 103);
            this.parLab4.Name = "parLab4";
            this.parLab4.Size = new System.Drawing.Size(100, 15);
            this.parLab4.TabIndex = 11;
            this.parLab4.Text = "label1";
            this.parLab4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // par5
            // 
            this.par5.Location = new System.Drawing.Point(110, 126);
            this.par5.Name = "par5";
            this.par5.Size = new System.Drawing.Size(100, 20);
            this.par5.TabIndex = 4;
            this.par5.TextChanged += new System.EventHandler(this.par5_TextChanged);
            // 
            // parScroll5
            // 
            this.parScroll5.DecimalPlaces = 3;
            this.parScroll5.Location = new System.Drawing.Point(211, 126);
            this.parScroll5.Name = "parScroll5";
            this.parScroll5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll5.Size = new System.Drawing.Size(18, 20);
            this.parScroll5.TabIndex = 13;
            this.parScroll5.ValueChanged += new System.EventHandler(this.parScroll5_ValueChanged);
            // 
            // parLab5
            // 
            this.parLab5.Location = new System.Drawing.Point(6, 129);
            this.parLab5.Name = "parLab5";
            this.parLab5.Size = new System.Drawing.Size(100, 15);
            this.parLab5.TabIndex = 14;
            this.parLab5.Text = "label1";
            this.parLab5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // par6
            // 
            this.par6.Location = new System.Drawing.Point(110, 152);
            this.par6.Name = "par6";
            this.par6.Size = new System.Drawing.Size(100, 20);
            this.par6.TabIndex = 5;
            this.par6.TextChanged += new System.EventHandler(this.par6_TextChanged);
            // 
            // parScroll6
            // 
            this.parScroll6.DecimalPlaces = 3;
            this.parScroll6.Location = new System.Drawing.Point(211, 152);
            this.parScroll6.Name = "parScroll6";
            this.parScroll6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll6.Size = new System.Drawing.Size(18, 20);
            this.parScroll6.TabIndex = 14;
            this.parScroll6.ValueChanged += new System.EventHandler(this.parScroll6_ValueChanged);
            // 
            // parLab6
            // 
            this.parLab6.Location = new System.Drawing.Point(6, 155);
            this.parLab6.Name = "parLab6";
            this.parLab6.Size = new System.Drawing.Size(100, 15);
            this.parLab6.TabIndex = 17;
            this.parLab6.Text = "label1";
            this.parLab6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // par7
            // 
            this.par7.Location = new System.Drawing.Point(110, 189);
            this.par7.Name = "par7";
            this.par7.Size = new System.Drawing.Size(100, 20);
            this.par7.TabIndex = 6;
            this.par7.TextChanged += new System.EventHandler(this.par7_TextChanged);
            // 
            // parScroll7
            // 
            this.parScroll7.DecimalPlaces = 3;
            this.parScroll7.Location = new System.Drawing.Point(211, 189);
            this.parScroll7.Name = "parScroll7";
            this.parScroll7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll7.Size = new System.Drawing.Size(18, 20);
            this.parScroll7.TabIndex = 15;
            this.parScroll7.ValueChanged += new System.EventHandler(this.parScroll7_ValueChanged);
            // 
            // parLab7
            // 
            this.parLab7.Location = new System.Drawing.Point(6, 192);
            this.parLab7.Name = "parLab7";
            this.parLab7.Size = new System.Drawing.Size(100, 15);
            this.parLab7.TabIndex = 20;
            this.parLab7.Text = "label1";
            this.parLab7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // par8
            // 
            this.par8.Location = new System.Drawing.Point(110, 215);
            this.par8.Name = "par8";
            this.par8.Size = new System.Drawing.Size(100, 20);
            this.par8.TabIndex = 7;
            this.par8.TextChanged += new System.EventHandler(this.par8_TextChanged);
            // 
            // parScroll8
            // 
            this.parScroll8.DecimalPlaces = 3;
            this.parScroll8.Location = new System.Drawing.Point(211, 215);
            this.parScroll8.Name = "parScroll8";
            this.parScroll8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll8.Size = new System.Drawing.Size(18, 20);
            this.parScroll8.TabIndex = 16;
            this.parScroll8.ValueChanged += new System.EventHandler(this.parScroll8_ValueChanged);
            // 
            // parLab8
            // 
            this.parLab8.Location = new System.Drawing.Point(6, 218);
            this.parLab8.Name = "parLab8";
            this.parLab8.Size = new System.Drawing.Size(100, 15);
            this.parLab8.TabIndex = 23;
            this.parLab8.Text = "label1";
            this.parLab8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // par9
            // 
            this.par9.Location = new System.Drawing.Point(110, 241);
            this.par9.Name = "par9";
            this.par9.Size = new System.Drawing.Size(100, 20);
            this.par9.TabIndex = 8;
            this.par9.TextChanged += new System.EventHandler(this.par9_TextChanged);
            // 
            // parScroll9
            // 
            this.parScroll9.DecimalPlaces = 3;
            this.parScroll9.Location = new System.Drawing.Point(211, 241);
            this.parScroll9.Name = "parScroll9";
            this.parScroll9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.parScroll9.Size = new System.Drawing.Size(18, 20);
            this.parScroll9.TabIndex = 17;
            this.parScroll9.ValueChanged += new System.EventHandler(this.parScroll9_ValueChanged);
            // 
            // parLab9
            // 
            this.parLab9.Location = new System.Drawing.Point(6, 244);
            this.parLab9.Name = "parLab9";
            this.parLab9.Size = new System.Drawing.Size(100, 15);
            this.parLab9.TabIndex = 26;
            this.parLab9.Text = "label1";
            this.parLab9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GrowthManualForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(241, 316);
            this.Controls.Add(this.par9);
            this.Controls.Add(this.parScroll9);
            this.Controls.Add(this.parLab9);
            this.Controls.Add(this.par8);
            this.Controls.Add(this.parScroll8);
            this.Controls.Add(this.parLab8);
            this.Controls.Add(this.par7);
            this.Controls.Add(this.parScroll7);
            this.Controls.Add(this.parLab7);
            this.Controls.Add(this.par6);
            this.Controls.Add(this.parScroll6);
            this.Controls.Add(this.parLab6);
            this.Controls.Add(this.par5);
            this.Controls.Add(this.parScroll5);
            this.Controls.Add(this.parLab5);
            this.Controls.Add(this.par4);
            this.Controls.Add(this.parScroll4);
            this.Controls.Add(this.parLab4);
            this.Controls.Add(this.par3);
            this.Controls.Add(this.parScroll3);
            this.Controls.Add(this.parLab3);
            this.Controls.Add(this.par2);
            this.Controls.Add(this.parScroll2);
            this.Controls.Add(this.parLab2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.par1);
            this.Controls.Add(this.parScroll1);
            this.Controls.Add(this.parLab1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GrowthManualForm";
            this.ShowInTaskbar = false;
            this.Text = "Method Parameters";
            this.Load += new System.EventHandler(this.GrowthManualForm_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.GrowthManualForm_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GrowthManualForm_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.parScroll1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parScroll9)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
