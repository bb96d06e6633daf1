/*
 * Borderless splash window, centered on screen and kept off the taskbar, that shows a stretched
 * background image from resources; pixels of the TransparencyKey color are drawn transparent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calbezo.Reporting;

internal class SplashForm : Form
{
	private IContainer components;

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
		SuspendLayout();
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		BackgroundImage = (Image)componentResourceManager.GetObject("$this.BackgroundImage");
		BackgroundImageLayout = ImageLayout.Stretch;
		base.ClientSize = new System.Drawing.Size(480, 320);
		base.FormBorderStyle = FormBorderStyle.None;
		base.Name = "SplashForm";
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterScreen;
		Text = "SplashForm";
		base.TransparencyKey = System.Drawing.Color.DarkOliveGreen;
		ResumeLayout(performLayout: false);
	}

	public SplashForm()
	{
		InitializeComponent();
		Service.SetFormLanguage(this, bWithControls: false);
	}
}
