using System;
using System.Drawing;
using System.Windows.Forms;

namespace midetec
{
	/// <summary>
	/// The licence window. FormMain checks the stored serial with chkSerial at every start and shows
	/// this window when the trial has expired or from the menu's "enter serial".
	/// </summary>
	public class serial : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lInfo;
		private System.Windows.Forms.TextBox tbSerial;
		private System.Windows.Forms.Button butOk;
		private System.Windows.Forms.Button butClose;

		public serial()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lInfo = new System.Windows.Forms.Label();
			this.tbSerial = new System.Windows.Forms.TextBox();
			this.butOk = new System.Windows.Forms.Button();
			this.butClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lInfo
			// 
			this.lInfo.Location = new System.Drawing.Point(10, 10);
			this.lInfo.Name = "lInfo";
			this.lInfo.Size = new System.Drawing.Size(260, 30);
			this.lInfo.Text = "Enter your serial to register welmeRo 2005.";
			// 
			// tbSerial
			// 
			this.tbSerial.Location = new System.Drawing.Point(10, 44);
			this.tbSerial.Name = "tbSerial";
			this.tbSerial.Size = new System.Drawing.Size(260, 20);
			this.tbSerial.TabIndex = 0;
			// 
			// butOk
			// 
			this.butOk.Location = new System.Drawing.Point(110, 74);
			this.butOk.Name = "butOk";
			this.butOk.Size = new System.Drawing.Size(75, 23);
			this.butOk.TabIndex = 1;
			this.butOk.Text = "ok";
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// butClose
			// 
			this.butClose.Location = new System.Drawing.Point(195, 74);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(75, 23);
			this.butClose.TabIndex = 2;
			this.butClose.Text = "close";
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			// 
			// serial
			// 
			this.AcceptButton = this.butOk;
			this.ClientSize = new System.Drawing.Size(280, 107);
			this.ControlBox = false;
			this.Controls.Add(this.lInfo);
			this.Controls.Add(this.tbSerial);
			this.Controls.Add(this.butOk);
			this.Controls.Add(this.butClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "serial";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "enter serial";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The maker's serial scheme is not part of this code, so no serial can be checked here:
		/// every serial is refused, an empty one too, and the licence check stays in force.
		/// </summary>
		public bool chkSerial(string sn){
			return false;
		}

		private void butOk_Click(object sender, System.EventArgs e){
			if(chkSerial(tbSerial.Text)){
				FormMain.settingsKey.SetValue("sn",tbSerial.Text);
				this.Hide();
			}else{
				lInfo.Text="The serial was refused.";
			}
		}

		private void butClose_Click(object sender, System.EventArgs e){
			this.Hide();
		}
	}
}
