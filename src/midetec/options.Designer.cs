#pragma warning disable 1591

namespace midetec
{
    partial class options
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Label lAdapter;
        private System.Windows.Forms.ComboBox cbAdapter;
        private System.Windows.Forms.CheckBox chkAutoSpeed;
        private System.Windows.Forms.CheckBox chkLockSpeed;
        private System.Windows.Forms.Label lLineSpeed;
        private System.Windows.Forms.NumericUpDown nudLineSpeed;
        private System.Windows.Forms.Label lUpSpeed;
        private System.Windows.Forms.NumericUpDown nudUpSpeed;
        private System.Windows.Forms.CheckBox chkCpuUpload;
        private System.Windows.Forms.Label lRefresh;
        private System.Windows.Forms.ComboBox cbRefresh;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lAdapter = new System.Windows.Forms.Label();
            this.cbAdapter = new System.Windows.Forms.ComboBox();
            this.chkAutoSpeed = new System.Windows.Forms.CheckBox();
            this.chkLockSpeed = new System.Windows.Forms.CheckBox();
            this.lLineSpeed = new System.Windows.Forms.Label();
            this.nudLineSpeed = new System.Windows.Forms.NumericUpDown();
            this.lUpSpeed = new System.Windows.Forms.Label();
            this.nudUpSpeed = new System.Windows.Forms.NumericUpDown();
            this.chkCpuUpload = new System.Windows.Forms.CheckBox();
            this.lRefresh = new System.Windows.Forms.Label();
            this.cbRefresh = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pbClose
            // 
            this.pbClose.BackColor = System.Drawing.Color.FromArgb(108, 118, 129);
            this.pbClose.Location = new System.Drawing.Point(239, 0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(21, 14);
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // lAdapter
            // 
            this.lAdapter.Location = new System.Drawing.Point(12, 20);
            this.lAdapter.Name = "lAdapter";
            this.lAdapter.Size = new System.Drawing.Size(100, 16);
            this.lAdapter.Text = "network adapter";
            // 
            // cbAdapter
            // 
            this.cbAdapter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAdapter.Location = new System.Drawing.Point(120, 18);
            this.cbAdapter.ForeColor = System.Drawing.Color.Black;
            this.cbAdapter.Name = "cbAdapter";
            this.cbAdapter.Size = new System.Drawing.Size(128, 21);
            this.cbAdapter.TabIndex = 0;
            this.cbAdapter.SelectedIndexChanged += new System.EventHandler(this.cbAdapter_SelectedIndexChanged);
            // 
            // chkAutoSpeed
            // 
            this.chkAutoSpeed.Location = new System.Drawing.Point(12, 46);
            this.chkAutoSpeed.Name = "chkAutoSpeed";
            this.chkAutoSpeed.Size = new System.Drawing.Size(236, 18);
            this.chkAutoSpeed.TabIndex = 1;
            this.chkAutoSpeed.Text = "scale bars to the highest speed seen";
            this.chkAutoSpeed.CheckedChanged += new System.EventHandler(this.chkAutoSpeed_CheckedChanged);
            // 
            // chkLockSpeed
            // 
            this.chkLockSpeed.Location = new System.Drawing.Point(12, 66);
            this.chkLockSpeed.Name = "chkLockSpeed";
            this.chkLockSpeed.Size = new System.Drawing.Size(236, 18);
            this.chkLockSpeed.TabIndex = 2;
            this.chkLockSpeed.Text = "one scale for download and upload";
            this.chkLockSpeed.CheckedChanged += new System.EventHandler(this.chkLockSpeed_CheckedChanged);
            // 
            // lLineSpeed
            // 
            this.lLineSpeed.Location = new System.Drawing.Point(12, 90);
            this.lLineSpeed.Name = "lLineSpeed";
            this.lLineSpeed.Size = new System.Drawing.Size(150, 16);
            this.lLineSpeed.Text = "download line speed (Kb/s)";
            // 
            // nudLineSpeed
            // 
            this.nudLineSpeed.Location = new System.Drawing.Point(168, 88);
            this.nudLineSpeed.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudLineSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudLineSpeed.ForeColor = System.Drawing.Color.Black;
            this.nudLineSpeed.Name = "nudLineSpeed";
            this.nudLineSpeed.Size = new System.Drawing.Size(80, 20);
            this.nudLineSpeed.TabIndex = 3;
            this.nudLineSpeed.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudLineSpeed.ValueChanged += new System.EventHandler(this.nudLineSpeed_ValueChanged);
            // 
            // lUpSpeed
            // 
            this.lUpSpeed.Location = new System.Drawing.Point(12, 114);
            this.lUpSpeed.Name = "lUpSpeed";
            this.lUpSpeed.Size = new System.Drawing.Size(150, 16);
            this.lUpSpeed.Text = "upload line speed (Kb/s)";
            // 
            // nudUpSpeed
            // 
            this.nudUpSpeed.Location = new System.Drawing.Point(168, 112);
            this.nudUpSpeed.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudUpSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudUpSpeed.ForeColor = System.Drawing.Color.Black;
            this.nudUpSpeed.Name = "nudUpSpeed";
            this.nudUpSpeed.Size = new System.Drawing.Size(80, 20);
            this.nudUpSpeed.TabIndex = 4;
            this.nudUpSpeed.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudUpSpeed.ValueChanged += new System.EventHandler(this.nudUpSpeed_ValueChanged);
            // 
            // chkCpuUpload
            // 
            this.chkCpuUpload.Location = new System.Drawing.Point(12, 138);
            this.chkCpuUpload.Name = "chkCpuUpload";
            this.chkCpuUpload.Size = new System.Drawing.Size(236, 18);
            this.chkCpuUpload.TabIndex = 5;
            this.chkCpuUpload.Text = "show CPU load in place of upload";
            this.chkCpuUpload.CheckedChanged += new System.EventHandler(this.chkCpuUpload_CheckedChanged);
            // 
            // lRefresh
            // 
            this.lRefresh.Location = new System.Drawing.Point(12, 164);
            this.lRefresh.Name = "lRefresh";
            this.lRefresh.Size = new System.Drawing.Size(100, 16);
            this.lRefresh.Text = "refresh speed";
            // 
            // cbRefresh
            // 
            this.cbRefresh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRefresh.Items.AddRange(new object[] { "slow", "normal", "fast" });
            this.cbRefresh.Location = new System.Drawing.Point(120, 162);
            this.cbRefresh.ForeColor = System.Drawing.Color.Black;
            this.cbRefresh.Name = "cbRefresh";
            this.cbRefresh.Size = new System.Drawing.Size(128, 21);
            this.cbRefresh.TabIndex = 6;
            this.cbRefresh.SelectedIndexChanged += new System.EventHandler(this.cbRefresh_SelectedIndexChanged);
            // 
            // options
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(81, 81, 99);
            this.ClientSize = new System.Drawing.Size(260, 194);
            this.ControlBox = false;
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.lAdapter);
            this.Controls.Add(this.cbAdapter);
            this.Controls.Add(this.chkAutoSpeed);
            this.Controls.Add(this.chkLockSpeed);
            this.Controls.Add(this.lLineSpeed);
            this.Controls.Add(this.nudLineSpeed);
            this.Controls.Add(this.lUpSpeed);
            this.Controls.Add(this.nudUpSpeed);
            this.Controls.Add(this.chkCpuUpload);
            this.Controls.Add(this.lRefresh);
            this.Controls.Add(this.cbRefresh);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "options";
            this.ShowInTaskbar = false;
            this.Text = "options";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.options_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.options_MouseMove);
            this.Activated += new System.EventHandler(this.options_Activated);
            this.Deactivate += new System.EventHandler(this.options_Deactivate);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
