/*
 * Tests statistic's static log handling without starting FormMain. update appends the rise in
 * FormMain's download and upload totals as a line of ticks, d and u figures. loadStat parses a log
 * into the static tsData, dlData and upData lists and drops bad lines. getStatData folds those
 * samples into hour, day or month buckets around CurrentDate for the chosen view. The calendar's
 * OK button moves CurrentDate and its cancel button leaves it.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace midetec.Tests
{
    [TestFixture]
    public class StatisticTests : FormTest
    {
        statistic stat;
        string log;

        [SetUp]
        public void Open()
        {
            stat = new statistic();
            log = Path.Combine(Application.StartupPath, "logs/test.nmLog");
            // Each test begins without the log; MissingLogThrows relies on this for its
            // FileNotFoundException.
            File.Delete(log);
        }

        [TearDown]
        public void Close()
        {
            stat.Dispose();
        }

        static ArrayList List(string name)
        {
            return (ArrayList)Get(typeof(statistic), name);
        }

        [Test]
        public void SampleLogsTheRiseSinceTheLastOne()
        {
            // Setting file directly points update at the test log.
            statistic.file = log;
            FormMain.valDnSum = 5000; FormMain.valUpSum = 300;
            stat.update();
            FormMain.valDnSum = 5600; FormMain.valUpSum = 350;
            // Totals rise from 5000 and 300 to 5600 and 350, so the second line ends d600u50. The
            // first line's amounts depend on earlier totals, so only its shape is checked: 18 tick
            // digits, then d and u figures.
            stat.update();
            string[] lines = File.ReadAllLines(log);
            Assert.AreEqual(2, lines.Length);
            StringAssert.IsMatch(@"^\d{18}d\d+u\d+$", lines[0]);
            StringAssert.EndsWith("d600u50", lines[1]);
            // The newest download amount is also appended to the static dlData list as an int.
            Assert.AreEqual(600, List("dlData")[List("dlData").Count - 1]);
        }

        [Test]
        public void LogIsReadBackWithoutBadLinesAndNegativeAmounts()
        {
            File.WriteAllLines(log, new string[] { "5000d1200u300", "no sample", "7000d15", "8000du1", "6000d-5u7" });
            statistic.loadStat(log);
            // Three lines are dropped: the one with no d, the one with no u, and the one with an
            // empty download. The negative -5 is kept as 0. Ticks load as long and amounts as int.
            Assert.AreEqual(new ArrayList { 5000L, 6000L }, List("tsData"));
            Assert.AreEqual(new ArrayList { 1200, 0 }, List("dlData"));
            Assert.AreEqual(new ArrayList { 300, 7 }, List("upData"));
        }

        [Test]
        public void MissingLogThrows()
        {
            Assert.Throws<FileNotFoundException>(delegate { statistic.loadStat(log); });
        }

        [Test]
        public void BucketsByHourDayAndMonth()
        {
            DateTime day = new DateTime(2026, 3, 10);
            File.WriteAllLines(log, new string[] {
                day.AddHours(10).AddMinutes(59).AddSeconds(30).Ticks + "d100u1",
                day.AddHours(11).AddSeconds(30).Ticks + "d50u2",
                day.AddDays(5).AddHours(1).Ticks + "d7u3",
                day.AddMonths(-1).Ticks + "d9u4",
                day.AddDays(1).AddTicks(-5000000).Ticks + "d20u5",
                day.AddDays(-9).Ticks + "d30u6" });
            // The samples are placed relative to day: just before and after an hour mark at 11,
            // five days on, a month back, half a second before the next day, and nine days back.
            statistic.loadStat(log);
            // CurrentDate selects the day, month or year that the buckets cover.
            statistic.CurrentDate = day;

            // The day view has 24 hourly buckets: 100 in hour 10, 50 in hour 11 and 20 in hour 23.
            Check("rbDay", 24, 10, 100);
            Assert.AreEqual(50, List("statDlData")[11]);
            Assert.AreEqual(20, List("statDlData")[23]);
            // The month view has one bucket per day, indexed by day minus one. Bucket 9 holds that
            // whole day, 100+50+20 = 170; 14 holds 7 and 0 holds 30.
            Check("rbMonth", 31, 9, 170);
            Assert.AreEqual(7, List("statDlData")[14]);
            Assert.AreEqual(30, List("statDlData")[0]);
            // The year view has 12 month-named buckets. Bucket 2 sums everything but the previous
            // month, 170+7+30 = 207, and bucket 1 holds that month's 9.
            Check("rbYear", 12, 2, 207);
            Assert.AreEqual(9, List("statDlData")[1]);
            Assert.AreEqual("March", List("statTsData")[2]);
        }

        void Check(string view, int buckets, int index, int amount)
        {
            ((RadioButton)Get(stat, view)).Checked = true;
            // Checking a radio button first selects the view that getStatData builds.
            stat.getStatData();
            Assert.AreEqual(buckets, List("statDlData").Count, view);
            Assert.AreEqual(amount, List("statDlData")[index], view);
        }

        [Test]
        public void CalendarOkMovesTheChartAndCancelKeepsIt()
        {
            // The form is shown because a child control reports Visible as false while its parent
            // is hidden.
            stat.Show();
            MonthCalendar cal = (MonthCalendar)Get(stat, "cal");
            Button ok = (Button)Get(stat, "but_hideCal");
            Button cancel = (Button)Get(stat, "but_cancelCal");
            Call(stat, "butDatePick_Click", this, EventArgs.Empty);
            Assert.IsTrue(cal.Visible && ok.Visible && cancel.Visible);
            cal.SetDate(new DateTime(2025, 7, 4));
            ok.PerformClick();
            Assert.AreEqual(new DateTime(2025, 7, 4), statistic.CurrentDate);
            Assert.IsFalse(cal.Visible || ok.Visible || cancel.Visible);

            Call(stat, "butDatePick_Click", this, EventArgs.Empty);
            cal.SetDate(new DateTime(2025, 1, 1));
            // Cancel hides the calendar and both buttons but keeps the date chosen earlier with
            // OK.
            cancel.PerformClick();
            Assert.AreEqual(new DateTime(2025, 7, 4), statistic.CurrentDate);
            Assert.IsFalse(cal.Visible || ok.Visible || cancel.Visible);
        }
    }
}
