/*
 * Shows a borderless, topmost window centred on the screen, whose one label fills it and gives the
 * release, build and date read from FormMain's static fields. A click on the label or on the form
 * closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace midetec
{
	/// <summary>
	/// The about window of the menu's "about welmeRo 2005"; a click closes it.
	/// </summary>
	public class fAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lAbout;

		public fAbout()
		{
			this.lAbout = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lAbout
			// 
			this.lAbout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lAbout.Name = "lAbout";
			// The text is composed once, when the window is built.
			this.lAbout.Text = "welmeRo 2005\nrelease "+FormMain.sRelease+" (build "+FormMain.build+")\n"+FormMain.sDate;
			this.lAbout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// The label is docked to fill the whole client area, so the form's own Click would
			// rarely fire. Both events therefore go to the same handler.
			this.lAbout.Click += new System.EventHandler(this.fAbout_Click);
			// 
			// fAbout
			// 
			this.BackColor = System.Drawing.Color.FromArgb(81,81,99);
			this.ClientSize = new System.Drawing.Size(200, 80);
			this.Controls.Add(this.lAbout);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "fAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "about welmeRo 2005";
			this.TopMost = true;
			this.Click += new System.EventHandler(this.fAbout_Click);
			this.ResumeLayout(false);
		}

		private void fAbout_Click(object sender, System.EventArgs e){
			this.Close();
		}
	}
}
