/*
 * Starts the real FormMain through FormTest's helpers on a freshly reset registry key. It checks
 * the stamp written at the first start, the expired path, the title display and window position
 * surviving a restart, and the tray icon drawn from valDn and valUp. Private members are read and
 * called by name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

namespace midetec.Tests
{
    [TestFixture]
    public class FormMainTests : FormTest
    {
        [Test]
        public void FirstStartStampsTheTrialAndDrawsTheFigures()
        {
            Start();
            // The stamp has the form build, colon, ticks. Only the build prefix is checked,
            // because the ticks come from the clock.
            StringAssert.StartsWith(FormMain.build + ":", Setting("on_ts_fs"));
            Label expires = (Label)Get(main, "lExpires");
            Assert.IsTrue(expires.Visible);
            Assert.AreEqual("7 days\nremaining", expires.Text);
            // An unregistered copy offers "buy" and "enter serial".
            Assert.IsTrue(Item("14buy").Enabled);
            Assert.IsTrue(Item("15enter serial").Enabled);

            // Activate raises OnActivated and pumps 200 ms, so timer-driven drawing and fading can
            // run before the checks.
            Activate(main);
            Assert.IsNotNull(((PictureBox)Get(main, "pbUpDn")).Image);
            Assert.IsNotNull(((PictureBox)Get(main, "pbArea")).Image);
            Assert.Greater(main.Opacity, 0.0);
        }

        [Test]
        public void ExpiredTrialHidesTheWindowAndShowsTheSerialWindow()
        {
            // Eight days back is past the seven shown to a fresh copy. The current build is
            // written so that the stamp is kept, not rewritten.
            key.SetValue("on_ts_fs", FormMain.build + ":" + DateTime.Now.AddDays(-8).Ticks);
            Start();
            Activate(main);
            Assert.IsTrue(FormMain.expired);
            Assert.IsTrue(main.seri.Visible);
            Assert.AreEqual(0.0, main.Opacity);
            Assert.IsFalse(((Label)Get(main, "lExpires")).Visible);
        }

        [Test]
        public void StampOfAnOlderBuildIsWrittenAnew()
        {
            // This stamp is from another build and is 30 days old. It is replaced by a new stamp
            // on the current build, so the trial is not expired.
            key.SetValue("on_ts_fs", "1700:" + DateTime.Now.AddDays(-30).Ticks);
            Start();
            Assert.IsFalse(FormMain.expired);
            StringAssert.StartsWith(FormMain.build + ":", Setting("on_ts_fs"));
        }

        [Test]
        public void TitleDisplayIsSavedAndRestored()
        {
            Start();
            Item("20bars").PerformClick();
            // The bars item stores -1 under titleDsp. After the restart that value sets
            // bTitleDspBars and moves pbBar to (18,3).
            Assert.AreEqual("-1", Setting("titleDsp"));
            Restart();
            Assert.IsTrue((bool)Get(main, "bTitleDspBars"));
            Assert.AreEqual(new Point(18, 3), ((PictureBox)Get(main, "pbBar")).Location);

            Item("22area (blur out)").PerformClick();
            Restart();
            Assert.IsFalse((bool)Get(main, "bTitleDspBars"));
            Assert.AreEqual(2, Get(main, "areaMode"));
        }

        [Test]
        public void DragMovesTheWindowAndTheNextStartRestoresIt()
        {
            Start();
            main.Location = new Point(200, 200);
            // The pump lets the move to (200,200) settle before the drag starts.
            Pump(200);
            Cursor.Position = new Point(300, 260);
            Call(main, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 60, 0));
            Cursor.Position = new Point(350, 300);
            Pump(100);
            Call(main, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 150, 100, 0));
            // The cursor moved by 50, 40 between press and move, so the window follows it from
            // (200,200) to (250,240). The position is written to locX and locY at once.
            Assert.AreEqual(new Point(250, 240), main.Location);
            Assert.AreEqual("250", Setting("locX"));
            Assert.AreEqual("240", Setting("locY"));

            Restart();
            Assert.AreEqual(new Point(250, 240), main.Location);
        }

        [Test]
        public void TrayIconIsDrawnFromTheFigures()
        {
            Start();
            // Full-scale download fills the left half; no upload leaves the right half's bottom
            // to the CPU fill alone.
            main.valDn = 150;
            main.valUp = 0;
            Call(main, "timer2_Elapsed", this, EventArgs.Empty);
            Bitmap icon = ((NotifyIcon)Get(main, "notifyIcon1")).Icon.ToBitmap();
            // Pixel x 3 lies in the left half and x 12 in the right half, both near the bottom
            // row. They differ while upload is 0 and match once both figures are 150.
            Assert.AreNotEqual(icon.GetPixel(3, 14), icon.GetPixel(12, 14));

            main.valUp = 150;
            Call(main, "timer2_Elapsed", this, EventArgs.Empty);
            icon = ((NotifyIcon)Get(main, "notifyIcon1")).Icon.ToBitmap();
            Assert.AreEqual(icon.GetPixel(3, 14), icon.GetPixel(12, 14));
        }
    }
}
