/*
 * Tests the real traffic path. A NetworkMonitor watching the adapter named lo must show speed
 * after a megabyte crosses loopback. Choosing that adapter in the options window must start
 * FormMain's figures and its log file. Each setting must change how TimerCounter_Tick scales the
 * bars, which colour the second text line gets, and timer2's interval. Fixed speeds are written
 * into private fields, so each scaled figure can be traced exactly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using NUnit.Framework;

namespace midetec.Tests
{
    [TestFixture]
    public class NetworkTests : FormTest
    {
        /// <summary>
        /// Sends a megabyte to this machine over the loopback adapter.
        /// </summary>
        static void Loopback()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            TcpClient client = new TcpClient();
            client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
            TcpClient server = listener.AcceptTcpClient();
            // The megabyte is all zeros; only its size matters to the counters.
            byte[] data = new byte[1000000];
            client.GetStream().Write(data, 0, data.Length);
            int read = 0;
            // Read returns whatever has arrived so far, so it loops until all 1,000,000 bytes are
            // counted. The send buffer is reused to receive.
            while (read < data.Length) { read += server.GetStream().Read(data, 0, data.Length); }
            client.Close();
            server.Close();
            listener.Stop();
        }

        static NetworkAdapter Lo(NetworkAdapter[] adapters)
        {
            foreach (NetworkAdapter adapter in adapters)
            {
                // The match is exact on the name field. A machine with no adapter named lo fails
                // the test with ArgumentException.
                if (adapter.name == "lo") { return adapter; }
            }
            throw new ArgumentException("no loopback adapter");
        }

        [Test]
        public void WatchedAdapterMovesWithLoopbackTraffic()
        {
            NetworkMonitor monitor = new NetworkMonitor();
            NetworkAdapter lo = Lo(monitor.Adapters);
            monitor.StartMonitoring(lo);
            Loopback();
            // The sleep gives the monitor's timer time to sample after the transfer ends.
            System.Threading.Thread.Sleep(1300);
            // Both directions are checked because the sent and received bytes cross the same
            // loopback adapter.
            Assert.Greater(lo.DownloadSpeedKbps, 100);
            Assert.Greater(lo.UploadSpeedKbps, 100);
        }

        [Test]
        public void ChoosingAnAdapterStartsItsFiguresAndItsLog()
        {
            string log = Path.Combine(Application.StartupPath, "logs/lo.nmLog");
            // Delete does not throw for a missing file, so each run begins without the log.
            File.Delete(log);
            Start();
            Activate(main);
            ComboBox adapters = (ComboBox)Get(main.opt, "cbAdapter");
            Assert.AreEqual(FormMain.adapters.Length, adapters.Items.Count);
            // Setting SelectedItem runs cbAdapter_SelectedIndexChanged when the index changes. If
            // lo is already first, the constructor's selection has done the same work.
            adapters.SelectedItem = Lo(FormMain.adapters);
            Assert.AreEqual("lo", FormMain.adapter.name);
            // The first start has no log: the file to write stays set and the first sample makes it.
            StringAssert.EndsWith("lo.nmLog", statistic.file);
            Loopback();
            Pump(1300);
            StringAssert.StartsWith("d:", main.Text);
            // The title shows d: and u: figures, and after the loopback traffic they must no
            // longer all be zero.
            Assert.AreNotEqual("d:0.00 | u:0.00", main.Text);
            // Calling update takes a sample now, and that sample writes the log file the handler
            // left pending.
            main.stat.update();
            Assert.IsTrue(File.Exists(log));
        }

        [Test]
        public void SettingsChangeWhatTheMainWindowShows()
        {
            Start();
            Activate(main);
            // 100 and 50 Kb/s, held still: the monitor's own samples stop.
            ((System.Timers.Timer)Get(FormMain.monitor, "timer")).Stop();
            Set(FormMain.adapter, "dlSpeed", 102400.0);
            Set(FormMain.adapter, "upSpeed", 51200.0);
            Set(main, "dnVal", 100.0);
            Set(main, "upVal", 50.0);
            FormMain.autoLineSpeed = 1;
            FormMain.autoUpSpeed = 1;
            // One scale: upload is measured against the download peak; two: against its own.
            Call(main, "TimerCounter_Tick", this, EventArgs.Empty);
            // Full scale is 150. With one scale, upload 50 measured against the 100 download gives
            // 75.
            Assert.AreEqual(75, main.valUp, 0.01);
            ((CheckBox)Get(main.opt, "chkLockSpeed")).Checked = false;
            Call(main, "TimerCounter_Tick", this, EventArgs.Empty);
            // With separate scales, upload 50 measured against its own 50 gives the full 150.
            Assert.AreEqual(150, main.valUp, 0.01);
            // Fixed line speeds scale the bars.
            ((CheckBox)Get(main.opt, "chkAutoSpeed")).Checked = false;
            ((NumericUpDown)Get(main.opt, "nudLineSpeed")).Value = 200;
            ((NumericUpDown)Get(main.opt, "nudUpSpeed")).Value = 400;
            Call(main, "TimerCounter_Tick", this, EventArgs.Empty);
            // With fixed lines, 100 of 200 is half of 150, giving 75; 50 of 400 is an eighth,
            // giving 18.75.
            Assert.AreEqual(75, main.valDn, 0.01);
            Assert.AreEqual(18.75, main.valUp, 0.01);

            // Upload in place of CPU brings the upload colour to the second text line.
            ((CheckBox)Get(main.opt, "chkCpuUpload")).Checked = true;
            // When checked, no pixel in the upload colour range appears from row 10 down; when
            // unchecked, one does.
            Assert.IsFalse(UploadLine());
            ((CheckBox)Get(main.opt, "chkCpuUpload")).Checked = false;
            Assert.IsTrue(UploadLine());

            ComboBox refresh = (ComboBox)Get(main.opt, "cbRefresh");
            Timer timer = (Timer)Get(main, "timer2");
            refresh.SelectedIndex = 0;
            Call(main, "timer2_Elapsed", this, EventArgs.Empty);
            // timer2_Elapsed runs after each choice before the interval is read: slow gives 500 ms
            // and fast gives 125 ms.
            Assert.AreEqual(500, timer.Interval);
            refresh.SelectedIndex = 2;
            Call(main, "timer2_Elapsed", this, EventArgs.Empty);
            Assert.AreEqual(125, timer.Interval);
        }

        bool UploadLine()
        {
            // drawText is called directly so the image follows the current bCpuUpload before the
            // scan.
            Call(main, "drawText");
            Bitmap text = (Bitmap)((PictureBox)Get(main, "pbUpDn")).Image;
            for (int x = 0; x < text.Width; x++)
            {
                // Scans from row 10 down for a pixel with red above 200, green between 130 and
                // 210, and blue below 100.
                for (int y = 10; y < text.Height; y++)
                {
                    Color c = text.GetPixel(x, y);
                    if (c.R > 200 && c.G > 130 && c.G < 210 && c.B < 100) { return true; }
                }
            }
            return false;
        }
    }
}
