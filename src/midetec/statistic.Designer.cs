#pragma warning disable 1591

namespace midetec
{
    partial class statistic
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.Timer timerStat;
        private System.Windows.Forms.RadioButton rbYear;
        private System.Windows.Forms.RadioButton rbMonth;
        private System.Windows.Forms.RadioButton rbDay;
        private System.Windows.Forms.PictureBox butDatePick;
        private System.Windows.Forms.MonthCalendar cal;
        private System.Windows.Forms.Button but_hideCal;
        private System.Windows.Forms.Button but_cancelCal;
        private System.Windows.Forms.PictureBox but_refresh;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(statistic));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.timerStat = new System.Windows.Forms.Timer(this.components);
            this.rbYear = new System.Windows.Forms.RadioButton();
            this.rbMonth = new System.Windows.Forms.RadioButton();
            this.rbDay = new System.Windows.Forms.RadioButton();
            this.cal = new System.Windows.Forms.MonthCalendar();
            this.butDatePick = new System.Windows.Forms.PictureBox();
            this.but_hideCal = new System.Windows.Forms.Button();
            this.but_cancelCal = new System.Windows.Forms.Button();
            this.but_refresh = new System.Windows.Forms.PictureBox();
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
            this.pbClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbClose.BackgroundImage")));
            this.pbClose.Location = new System.Drawing.Point(428, 0);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(21, 14);
            this.pbClose.TabIndex = 11;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseEnter += new System.EventHandler(this.pbClose_MouseEnter);
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            // 
            // timerStat
            // 
            this.timerStat.Enabled = true;
            this.timerStat.Interval = 60000;
            this.timerStat.Tick += new System.EventHandler(this.timerStat_Tick);
            // 
            // rbYear
            // 
            this.rbYear.BackColor = System.Drawing.Color.Transparent;
            this.rbYear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbYear.ForeColor = System.Drawing.Color.DimGray;
            this.rbYear.Location = new System.Drawing.Point(12, 78);
            this.rbYear.Name = "rbYear";
            this.rbYear.Size = new System.Drawing.Size(164, 16);
            this.rbYear.TabIndex = 12;
            this.rbYear.CheckedChanged += new System.EventHandler(this.rbYear_CheckedChanged);
            // 
            // rbMonth
            // 
            this.rbMonth.BackColor = System.Drawing.Color.Transparent;
            this.rbMonth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbMonth.ForeColor = System.Drawing.Color.DimGray;
            this.rbMonth.Location = new System.Drawing.Point(12, 95);
            this.rbMonth.Name = "rbMonth";
            this.rbMonth.Size = new System.Drawing.Size(164, 16);
            this.rbMonth.TabIndex = 13;
            this.rbMonth.CheckedChanged += new System.EventHandler(this.rbMonth_CheckedChanged);
            // 
            // rbDay
            // 
            this.rbDay.BackColor = System.Drawing.Color.Transparent;
            this.rbDay.Checked = true;
            this.rbDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbDay.ForeColor = System.Drawing.Color.DimGray;
            this.rbDay.Location = new System.Drawing.Point(12, 112);
            this.rbDay.Name = "rbDay";
            this.rbDay.Size = new System.Drawing.Size(164, 16);
            this.rbDay.TabIndex = 14;
            this.rbDay.TabStop = true;
            this.rbDay.CheckedChanged += new System.EventHandler(this.rbDay_CheckedChanged);
            // 
            // cal
            // 
            this.cal.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.cal.Font = new System.Drawing.Font("Verdana", 7.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cal.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.cal.Location = new System.Drawing.Point(28, 23);
            this.cal.Name = "cal";
            this.cal.TabIndex = 19;
            this.cal.TitleBackColor = System.Drawing.Color.FromArgb(108, 118, 129);
            this.cal.TitleForeColor = System.Drawing.Color.WhiteSmoke;
            this.cal.TrailingForeColor = System.Drawing.Color.Gainsboro;
            this.cal.Visible = false;
            // 
            // butDatePick
            // 
            this.butDatePick.BackColor = System.Drawing.Color.Transparent;
            this.butDatePick.Location = new System.Drawing.Point(27, 24);
            this.butDatePick.Name = "butDatePick";
            this.butDatePick.Size = new System.Drawing.Size(85, 12);
            this.butDatePick.TabIndex = 20;
            this.butDatePick.TabStop = false;
            this.butDatePick.Click += new System.EventHandler(this.butDatePick_Click);
            // 
            // but_hideCal
            // 
            this.but_hideCal.BackColor = System.Drawing.Color.FromArgb(108, 118, 129);
            this.but_hideCal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("but_hideCal.BackgroundImage")));
            this.but_hideCal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_hideCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.but_hideCal.Image = ((System.Drawing.Image)(resources.GetObject("but_hideCal.Image")));
            this.but_hideCal.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.but_hideCal.Location = new System.Drawing.Point(111, 167);
            this.but_hideCal.Name = "but_hideCal";
            this.but_hideCal.Size = new System.Drawing.Size(95, 18);
            this.but_hideCal.TabIndex = 21;
            this.but_hideCal.Text = "ok";
            this.but_hideCal.Visible = false;
            this.but_hideCal.Click += new System.EventHandler(this.but_hideCal_Click);
            // 
            // but_cancelCal
            // 
            this.but_cancelCal.BackColor = System.Drawing.Color.FromArgb(108, 118, 129);
            this.but_cancelCal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("but_cancelCal.BackgroundImage")));
            this.but_cancelCal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_cancelCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.but_cancelCal.Image = ((System.Drawing.Image)(resources.GetObject("but_cancelCal.Image")));
            this.but_cancelCal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.but_cancelCal.Location = new System.Drawing.Point(28, 167);
            this.but_cancelCal.Name = "but_cancelCal";
            this.but_cancelCal.Size = new System.Drawing.Size(84, 18);
            this.but_cancelCal.TabIndex = 22;
            this.but_cancelCal.Text = "cancel";
            this.but_cancelCal.Visible = false;
            this.but_cancelCal.Click += new System.EventHandler(this.but_cancelCal_Click);
            // 
            // but_refresh
            // 
            this.but_refresh.BackColor = System.Drawing.Color.Transparent;
            this.but_refresh.Location = new System.Drawing.Point(28, 51);
            this.but_refresh.Name = "but_refresh";
            this.but_refresh.Size = new System.Drawing.Size(85, 12);
            this.but_refresh.TabIndex = 23;
            this.but_refresh.TabStop = false;
            this.but_refresh.Click += new System.EventHandler(this.but_refresh_Click);
            // 
            // statistic
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkGray;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(450, 350);
            this.ControlBox = false;
            this.Controls.Add(this.but_cancelCal);
            this.Controls.Add(this.but_hideCal);
            this.Controls.Add(this.cal);
            this.Controls.Add(this.rbDay);
            this.Controls.Add(this.rbMonth);
            this.Controls.Add(this.rbYear);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.butDatePick);
            this.Controls.Add(this.but_refresh);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "statistic";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "statistic";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.statistic_MouseDown);
            this.Load += new System.EventHandler(this.statistic_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.statistic_MouseUp);
            this.Activated += new System.EventHandler(this.statistic_Activated);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.statistic_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.statistic_MouseMove);
            this.Leave += new System.EventHandler(this.statistic_Deactivate);
            this.Enter += new System.EventHandler(this.statistic_Activated);
            this.Deactivate += new System.EventHandler(this.statistic_Deactivate);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
