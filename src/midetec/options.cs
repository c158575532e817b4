/*
 * Shows a borderless, topmost settings window. Its controls start from FormMain's static settings
 * and write every change straight back to them, with no apply step. Because the constructor sets
 * the controls after InitializeComponent has wired their handlers, this first load runs the same
 * handlers and writes the loaded values back. Choosing an adapter also restarts FormMain.monitor
 * on it and asks statistic to open that adapter's log. The window is dragged by its body, hidden
 * rather than closed by pbClose, and fades between full and 0.6 opacity as it gains or loses
 * focus.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Windows.Forms;

namespace midetec
{
    /// <summary>
    /// The settings window. Each control writes one of FormMain's settings as soon as it changes.
    /// </summary>
    public partial class options : System.Windows.Forms.Form
    {
        #region FORM VAR
        Point mouse_offset;
        public double TargetOpacity;
        #endregion

        public options()
        {
            InitializeComponent();
            chkAutoSpeed.Checked = FormMain.bAutoSpeed;
            chkLockSpeed.Checked = FormMain.bLockSpeed;
            // NumericUpDown.Value throws if the stored setting lies outside the designer's range
            // of 1 to 10000000.
            nudLineSpeed.Value = (decimal)FormMain.lineSpeed;
            nudUpSpeed.Value = (decimal)FormMain.upSpeed;
            chkCpuUpload.Checked = FormMain.bCpuUpload;
            // Only -1 to 2 are accepted here, because the list holds three refresh items. Any
            // other stored value throws.
            cbRefresh.SelectedIndex = FormMain.refreshSpeed;
            // Choosing the first adapter here makes the main window show traffic from the start.
            if (FormMain.adapters != null && FormMain.adapters.Length > 0)
            {
                cbAdapter.Items.AddRange(FormMain.adapters);
                // Setting the index runs cbAdapter_SelectedIndexChanged, and that handler does the
                // actual start of monitoring.
                cbAdapter.SelectedIndex = 0;
            }
        }

        #region SETTINGS
        private void cbAdapter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The cast relies on the list holding only the NetworkAdapter entries that the
            // constructor added.
            FormMain.adapter = (NetworkAdapter)cbAdapter.SelectedItem;
            FormMain.monitor.StartMonitoring(FormMain.adapter);
            // An adapter's first start has no log yet; file stays set and the first sample
            // creates it.
            try { statistic.openAdapter(); }
            catch { }
        }

        private void chkAutoSpeed_CheckedChanged(object sender, System.EventArgs e)
        {
            FormMain.bAutoSpeed = chkAutoSpeed.Checked;
        }

        private void chkLockSpeed_CheckedChanged(object sender, System.EventArgs e)
        {
            FormMain.bLockSpeed = chkLockSpeed.Checked;
        }

        private void nudLineSpeed_ValueChanged(object sender, System.EventArgs e)
        {
            FormMain.lineSpeed = (double)nudLineSpeed.Value;
        }

        private void nudUpSpeed_ValueChanged(object sender, System.EventArgs e)
        {
            FormMain.upSpeed = (double)nudUpSpeed.Value;
        }

        private void chkCpuUpload_CheckedChanged(object sender, System.EventArgs e)
        {
            FormMain.bCpuUpload = chkCpuUpload.Checked;
        }

        private void cbRefresh_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FormMain.refreshSpeed = cbRefresh.SelectedIndex;
        }
        #endregion
        #region FORM EVENTS
        private void pbClose_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void options_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Stores the press point, negated, in client coordinates. The window has no border, so
            // adding this to the screen cursor keeps the grabbed point under the cursor. For
            // example, a press at (30,10) followed by the cursor at (500,400) puts the window at
            // (470,390).
            mouse_offset = new Point(-e.X, -e.Y);
        }

        private void options_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Dragging with the left button moves the window to the cursor plus mouse_offset.
            if (e.Button == MouseButtons.Left)
            {
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouse_offset.X, mouse_offset.Y);
                Location = mousePos;
            }
        }

        private void options_Activated(object sender, System.EventArgs e)
        {
            // This only sets the goal; timer1_Tick moves Opacity toward it.
            TargetOpacity = 1;
        }

        private void options_Deactivate(object sender, System.EventArgs e)
        {
            TargetOpacity = 0.6;
        }

        /// <summary>
        /// Steps Opacity by 0.1 every 50 ms tick toward TargetOpacity, as statistic does.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The comparison is exact, and the rounding below keeps both values on one decimal so
            // the steps land on the target and stop. Going from 1.0 to 0.6 takes four ticks, about
            // 200 ms.
            if (TargetOpacity != this.Opacity)
            {
                if (TargetOpacity < this.Opacity) { this.Opacity -= 0.1; }
                else if (TargetOpacity > this.Opacity) { this.Opacity += 0.1; }

                this.Opacity = Math.Round(this.Opacity, 1);
                // The target is rounded as well, so a target off the 0.1 grid is matched after the
                // first step instead of being stepped past.
                TargetOpacity = Math.Round(TargetOpacity, 1);
            }
        }
        #endregion
    }
}
