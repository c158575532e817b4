/*
 * Shows a network adapter's traffic history as a bar chart in a borderless, draggable,
 * always-on-top window. Samples are kept in three parallel static lists (timestamps, download,
 * upload). openAdapter and loadStat fill them from a text log, and update appends to both the log
 * and the lists once a minute and whenever the window is activated. getStatData sums the samples
 * into hour, day or month bins for the chosen date and view, and the Paint handler scales and
 * draws those bins with averages and totals. A fast timer fades the window between full opacity
 * when active and 0.6 when not.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections;
using System.IO;

namespace midetec
{
    public partial class statistic : System.Windows.Forms.Form
    {
        #region Dims
        /// <summary>
        /// View selectors stored in sID; getStatData branches on them to pick hour, day or month
        /// bins.
        /// </summary>
        private const uint csDAY = 1;
        private const uint csMONTH = 2;
        private const uint csYEAR = 3;
        #endregion
        #region VAR
        /// <summary>
        /// Log path for the open adapter; when appending fails, update switches it to the error
        /// log, and that choice holds for later calls.
        /// </summary>
        public static string file;
        /// <summary>
        /// Running totals seen at the previous update; the next update subtracts them to get the
        /// amount since then.
        /// </summary>
        public static int curDlOld;
        public static int curDl;
        public static int curUpOld;
        public static int curUp;
        public static double DownloadRate;
        public static double UploadRate;
        /// <summary>
        /// Time of the last sample, in DateTime ticks.
        /// </summary>
        public static long Timestamp;
        /// <summary>
        /// Parallel lists: index j in tsData, dlData and upData belongs to one sample, so every add
        /// must touch all three.
        /// </summary>
        static ArrayList dlData;
        static ArrayList upData;
        static ArrayList tsData;
        /// <summary>
        /// Per-bin sums and labels built by getStatData and read by the Paint handler; all three
        /// hold one entry per bin.
        /// </summary>
        static ArrayList statDlData;
        static ArrayList statUpData;
        static ArrayList statTsData;
        /// <summary>
        /// Starts on the day view, matching rbDay being checked at start.
        /// </summary>
        uint sID = csDAY;
        public static DateTime CurrentDate;
        /// <summary>
        /// Clock-hour labels for the 24 day bins: index 0 is midnight, shown as 12, and index 13 is
        /// 1 PM, shown as 1.
        /// </summary>
        public static int[] legTime;



        /// <summary>
        /// Chart origin: bars start at xOff and grow upward from the baseline yOff.
        /// </summary>
        int yOff;
        int xOff;
        /// <summary>
        /// Spacing between bar centres and the bar pen width; getStatData sets both per view so all
        /// bins fit the window.
        /// </summary>
        int xWidth = 25;
        float pWidth = 24;

        string[] sMonths;
        string[] sMonthsFull;
        string[] sDays;
        string[] sDaysShort;
        #endregion
        #region STAT VAR
        Point Off;
        SolidBrush brushDl;
        SolidBrush brushUp;
        SolidBrush brushWh;
        SolidBrush brushWhA;


        Pen penWhLine;
        Pen penDlLine;
        Pen penUpLine;

        Font verdana8;
        Font verdana8b;
        Font verdana6;
        Font verdana4;

        /// <summary>
        /// Holds the paint Graphics only for the span of one Paint call.
        /// </summary>
        Graphics g;
        #endregion
        #region FORM VAR
        SolidBrush brushB;
        Point mouse_offset;
        /// <summary>
        /// Opacity that the fade timer moves towards.
        /// </summary>
        public double targetOpacity;
        Image imgClose;
        Image imgClose_over;
        #endregion
        /// <summary>
        /// The sample lists are static and filled by openAdapter, which the options window calls
        /// before this window exists, so they are made with the class.
        /// </summary>
        static statistic()
        {
            dlData = new ArrayList();
            upData = new ArrayList();
            tsData = new ArrayList();
            statDlData = new ArrayList();
            statUpData = new ArrayList();
            statTsData = new ArrayList();
        }

        public statistic()
        {
            InitializeComponent();
            CurrentDate = DateTime.Today;
            legTime = new int[] { 12, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
            sMonths = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
            sMonthsFull = new string[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
            sDays = new string[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
            // Bars rise from yOff up to 195 px, below the controls and side figures; the labels
            // fit under it.
            xOff = 25;
            yOff = 325;
            brushB = new SolidBrush(Color.Black);
            brushWh = new SolidBrush(Color.White);
            brushWhA = new SolidBrush(Color.FromArgb(200, 255, 255, 255));
            penDlLine = new Pen(Color.FromArgb(200, 162, 255, 0));
            penUpLine = new Pen(Color.FromArgb(200, 253, 169, 50));
            penWhLine = new Pen(Color.FromArgb(200, 255, 255, 255));
            verdana8 = new Font("Verdana", 8f);
            verdana8b = new Font("Verdana", 8f, FontStyle.Bold);
            verdana6 = new Font("Verdana", 6f);
            verdana4 = new Font("Verdana", 4f);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(statistic));
            // Keeps the close image set at initialization so MouseLeave can restore it after the
            // hover image.
            imgClose = pbClose.BackgroundImage;
            imgClose_over = (Image)resources.GetObject("imgClose_over");
        }

        #region METHODS
        /// <summary>
        /// Zeroing the counters means the first update afterwards logs FormMain's entire current
        /// total as one delta.
        /// </summary>
        public static void openAdapter()
        {
            curDlOld = 0; curDl = 0;
            curUpOld = 0; curUp = 0;

            DownloadRate = 0; UploadRate = 0;
            // The path is built from the adapter name, inside the logs folder under the start-up
            // path.
            file = Application.StartupPath + @"\logs\" + FormMain.adapter.name + ".nmLog";
            // loadStat expects the log to exist, since File.OpenText throws when it is missing,
            // and nothing here catches that.
            loadStat(file);
        }

        /// <summary>
        /// Writes one record, the timestamp then the message with no separator; update passes
        /// "d&lt;down&gt;u&lt;up&gt;", so a line reads like 100d120u30. Flushing puts it on disk
        /// before the writer is closed.
        /// </summary>
        public static void Log(string logMessage, Int64 ts, TextWriter w)
        {
            w.WriteLine("{0}{1}", ts, logMessage);
            w.Flush();
        }

        public static void DumpLog(StreamReader r)
        {
            string line;
            // Echoes every line to the console, then closes the reader.
            while ((line = r.ReadLine()) != null) { Console.WriteLine(line); }
            r.Close();
        }

        /// <summary>
        /// Replaces the in-memory samples with those in the log; the binned lists change only at
        /// the next getStatData.
        /// </summary>
        public static void loadStat(string f)
        {
            dlData.Clear();
            upData.Clear();
            tsData.Clear();
            string line;
            StreamReader r = File.OpenText(f);
            while ((line = r.ReadLine()) != null)
            {
                try
                {
                    string[] wr1 = line.Split(new Char[] { 'd' });
                    string[] wr2 = wr1[1].Split(new Char[] { 'u' });
                    // All three parse before any list grows, so a bad line leaves them aligned.
                    long ts = Convert.ToInt64(wr1[0]);
                    // Negative amounts are stored as 0.
                    int dl = Convert.ToInt32(wr2[0]); if (dl < 0) { dl = 0; }
                    int up = Convert.ToInt32(wr2[1]); if (up < 0) { up = 0; }
                    tsData.Add(ts);
                    dlData.Add(dl);
                    upData.Add(up);
                }
                catch { }
            }
            r.Close();
            Console.WriteLine("TS_COUNT: " + tsData.Count);
        }

        public void update()
        {
            // The amount since the last call is the change in FormMain's running total: totals of
            // 500 and then 800 give 300. The new total is kept for the next call.
            curDl = Convert.ToInt32(FormMain.valDnSum) - curDlOld; curDlOld = Convert.ToInt32(FormMain.valDnSum);
            curUp = Convert.ToInt32(FormMain.valUpSum) - curUpOld; curUpOld = Convert.ToInt32(FormMain.valUpSum);
            // A total that drops below the previous one would give a negative delta, which is
            // recorded as 0.
            if (curDl < 0) { curDl = 0; }
            if (curUp < 0) { curUp = 0; }
            if (curDlOld < 0) { curDlOld = 0; }
            if (curUpOld < 0) { curUpOld = 0; }

            StreamWriter w = null;
            // If the log cannot be opened for appending, samples go to error.nmLog in the same
            // folder from then on.
            try { w = File.AppendText(file); }
            catch { file = Application.StartupPath + @"\logs\error.nmLog"; w = File.AppendText(file); }
            // Stored as DateTime ticks, which getStatData turns back into a DateTime.
            Timestamp = System.DateTime.Now.Ticks;
            Log("d" + curDl + "u" + curUp, Timestamp, w);

            // Same order and set as in loadStat, so the three lists stay aligned.
            dlData.Add(curDl);
            upData.Add(curUp);
            tsData.Add(Timestamp);

            w.Close();
            // A hidden window skips the rebinning; the sample is still logged and kept.
            if (this.Visible) { drawStat(); }
        }

        /// <summary>
        /// Rebins for the current view and date, then repaints at once through Refresh.
        /// </summary>
        private void drawStat()
        {
            getStatData();
            Refresh();
        }

        /// <summary>
        /// Each branch clears the binned lists and rebuilds them. Bins are half-open [start, end),
        /// so a sample at exactly 01:00 goes to the 1 o'clock bin, not midnight's. Every bin scans
        /// all samples, so the cost grows with bins times samples.
        /// </summary>
        public void getStatData()
        {
            if (sID == csDAY)
            {
                statDlData.Clear();
                statUpData.Clear();
                statTsData.Clear();
                xWidth = 16;
                pWidth = 15;

                // d2 and d3 only time the day branch for the console.
                DateTime d2 = DateTime.Now;
                for (int i = 0; i < 24; i++)
                {
                    // Bin i covers hour i of CurrentDate: a sample at 14:30 lands in i = 14,
                    // labelled legTime[14] = 2.
                    DateTime start = new System.DateTime(CurrentDate.Year, CurrentDate.Month, CurrentDate.Day, i, 0, 0, 0);
                    DateTime end = start.AddHours(1);
                    Int32 vDl = 0; Int32 vUp = 0;
                    for (int j = 0; j < tsData.Count; j++)
                    {
                        try
                        {
                            DateTime d = new System.DateTime((long)tsData[j]);
                            if ((d.Ticks >= start.Ticks) && (d.Ticks < end.Ticks))
                            {
                                vDl += (int)dlData[j]; vUp += (int)upData[j];
                            }
                        }
                        catch (Exception e) { Console.WriteLine("Exception GET STAT DATA: {0}", e); }
                    }
                    statDlData.Add(vDl);
                    statUpData.Add(vUp);
                    statTsData.Add(legTime[i]);
                }
                DateTime d3 = DateTime.Now;
                Console.WriteLine("time needed: " + (d3 - d2));
            }
            else if (sID == csMONTH)
            {
                statDlData.Clear();
                statUpData.Clear();
                statTsData.Clear();
                xWidth = 12;
                pWidth = 11;
                // One bin per calendar day of the selected month, 28 to 31 bins, each labelled by
                // its day number.
                for (int i = 1; i <= System.DateTime.DaysInMonth(CurrentDate.Year, CurrentDate.Month); i++)
                {
                    DateTime start = new System.DateTime(CurrentDate.Year, CurrentDate.Month, i);
                    DateTime end = start.AddDays(1);
                    Int32 vDl = 0; Int32 vUp = 0;
                    for (int j = 0; j < tsData.Count; j++)
                    {
                        try
                        {
                            DateTime d = new System.DateTime((long)tsData[j]);
                            if ((d.Ticks >= start.Ticks) && (d.Ticks < end.Ticks))
                            {
                                vDl += (int)dlData[j]; vUp += (int)upData[j];
                            }
                        }
                        catch (Exception e) { Console.WriteLine("Exception GET STAT DATA: {0}", e); }
                    }
                    statDlData.Add(vDl);
                    statUpData.Add(vUp);
                    statTsData.Add(i);
                }
            }
            else if (sID == csYEAR)
            {
                statDlData.Clear();
                statUpData.Clear();
                statTsData.Clear();
                xWidth = 34;
                pWidth = 30;

                // Twelve bins, January to December of CurrentDate's year; the December bin ends at
                // 1 January of the next year through AddMonths.
                for (int i = 0; i < 12; i++)
                {
                    Console.WriteLine(i);
                    DateTime start = new System.DateTime(CurrentDate.Year, i + 1, 1);
                    DateTime end = start.AddMonths(1);
                    Int32 vDl = 0; Int32 vUp = 0;
                    for (int j = 0; j < tsData.Count; j++)
                    {
                        try
                        {
                            DateTime d = new System.DateTime((long)tsData[j]);
                            if ((d.Ticks >= start.Ticks) && (d.Ticks < end.Ticks))
                            {
                                vDl += (int)dlData[j]; vUp += (int)upData[j];
                            }
                        }
                        catch (Exception e) { Console.WriteLine("Exception GET STAT DATA: {0}", e); }
                    }
                    statDlData.Add(vDl);
                    statUpData.Add(vUp);
                    Console.WriteLine(i);
                    statTsData.Add(sMonthsFull[i]);
                }
            }
        }

        private void statistic_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            #region MAIN
            g = e.Graphics;

            g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            #region MAIN LOOP
            // max starts at 1 so the scale below never divides by zero when every bin is empty;
            // maxID marks the bin holding the largest download or upload value.
            int max = 1; int maxID = 0;
            for (int i = 0; i < statTsData.Count; i++)
            {
                if ((Int32)statDlData[i] > max) { max = (Int32)statDlData[i]; maxID = i; }
                if ((Int32)statUpData[i] > max) { max = (Int32)statUpData[i]; maxID = i; }
            }
            // Scales the largest value to 195 px: with max 390, r is 0.5 and a bin of 100 draws 50
            // px up from yOff.
            float r = 195f / max;

            // Bar pens are half-transparent and pWidth wide; they are made for each paint and
            // disposed at the end.
            Pen PenDl = new Pen(Color.FromArgb(150, 162, 255, 0), pWidth);
            Pen PenUp = new Pen(Color.FromArgb(150, 253, 169, 50), pWidth);


            if (statTsData.Count > 0)
            {
                int sDl = 0; int sUp = 0; int sAll = 0;
                int yPos = 8;
                for (int i = 0; i < statTsData.Count; i++)
                {
                    sDl += (Int32)statDlData[i]; sUp += (Int32)statUpData[i];
                    #region DRAW MAIN DIAGRAM
                    // Download and upload bars share an x position and overlap, so the shorter one
                    // shows through the longer.
                    g.DrawLine(PenDl, xOff + i * xWidth, yOff, xOff + i * xWidth, yOff - (Int32)statDlData[i] * r);
                    g.DrawLine(PenUp, xOff + i * xWidth, yOff, xOff + i * xWidth, yOff - (Int32)statUpData[i] * r);
                    #endregion
                    #region DRAW LEGEND
                    // yPos starts at 8, so the first label sits at offset 0. Labels then alternate
                    // between 9 and 0 px lower so neighbours do not collide.
                    if (yPos > 0) { yPos = 0; } else { yPos = 9; }
                    drawTextOut(g, statTsData[i].ToString(), verdana6, brushWh, new Point(xOff + i * xWidth - xWidth / 2, yOff + 2 + yPos));
                    if (sID == csDAY)
                    {
                        string s2 = "AM";
                        // Bins 12 to 23 are afternoon. The AM/PM tag is drawn only for one-digit
                        // labels, so 10, 11 and 12 get none.
                        if (i > 11) { s2 = "PM"; }
                        if (statTsData[i].ToString().Length < 2)
                        {
                            drawTextOut(g, s2, verdana4, brushWh, new Point(xOff + i * xWidth - 1, yOff + 3 + yPos));
                        }
                    }
                    #endregion
                }
                // Averages use integer division over the bin count, so they round down.
                int avDl = sDl / statTsData.Count; int avUp = sUp / statTsData.Count;
                int av = (sDl + sUp) / statTsData.Count;
                // Three average lines run across the chart from x 10 to 410: download, upload and
                // combined.
                g.DrawLine(penDlLine, 10, yOff - avDl * r, 410, yOff - avDl * r);
                g.DrawLine(penUpLine, 10, yOff - avUp * r, 410, yOff - avUp * r);
                g.DrawLine(penWhLine, 10, yOff - av * r, 410, yOff - av * r);
                // Prints the value of the tallest bar above it, divided by 1000 and shown with two
                // decimals.
                drawTextOut(g, string.Format("{0:n} MB", (float)max / 1000), verdana8b, brushWhA, new Point(xOff + maxID * xWidth + xWidth / 2, yOff - 198));
                sAll = sDl + sUp;
                #endregion
                #region SIDE TEXT TOP
                int yStep = 18;
                int yTop = 4;
                // Right-hand figures, one row every 18 px: download, upload and combined totals,
                // then the three averages, each divided by 1000.
                drawTextOut1(g, string.Format("{0:n} MB", (float)sDl / 1000), verdana8, brushWhA, new Point(347, yTop + yStep));
                drawTextOut1(g, string.Format("{0:n} MB", (float)sUp / 1000), verdana8, brushWhA, new Point(347, yTop + yStep * 2));
                drawTextOut1(g, string.Format("{0:n} MB", (float)sAll / 1000), verdana8, brushWhA, new Point(347, yTop + yStep * 3));
                drawTextOut1(g, string.Format("{0:n} MB", (float)avDl / 1000), verdana8, brushWhA, new Point(347, yTop + yStep * 4));
                drawTextOut1(g, string.Format("{0:n} MB", (float)avUp / 1000), verdana8, brushWhA, new Point(347, yTop + yStep * 5));
                drawTextOut1(g, string.Format("{0:n} MB", (float)av / 1000), verdana8, brushWhA, new Point(347, yTop + yStep * 6));
                #endregion
                #region SIDE TEXT BOTTOM
                drawTextOut1(g, CurrentDate.Year.ToString(), verdana8, brushWhA, new Point(133, 77));
                // sMonths is zero-based, hence Month - 1; DayOfWeek counts Sunday as 0, which
                // matches the order of sDays.
                drawTextOut1(g, sMonths[CurrentDate.Month - 1] + ".", verdana8, brushWhA, new Point(145, 95));
                drawTextOut1(g, sDays[Convert.ToInt32(CurrentDate.DayOfWeek)] + ". " + CurrentDate.Day.ToString(), verdana8, brushWhA, new Point(128, 112));
                #endregion
            }
            PenDl.Dispose();
            PenUp.Dispose();
            #endregion
        }

        #region DRAW TEXT
        /// <summary>
        /// Draws the text in black at four one-pixel diagonal offsets, then in the given brush on
        /// top, giving an outline that stays readable over the bars.
        /// </summary>
        private void drawTextOut(System.Drawing.Graphics e, string val, Font font, Brush brush, Point point)
        {
            e.DrawString(val, font, brushB, new Point(point.X - 1, point.Y - 1));
            e.DrawString(val, font, brushB, new Point(point.X + 1, point.Y + 1));
            e.DrawString(val, font, brushB, new Point(point.X - 1, point.Y + 1));
            e.DrawString(val, font, brushB, new Point(point.X + 1, point.Y - 1));
            e.DrawString(val, font, brush, point);
        }
        /// <summary>
        /// Plain single-pass text with no outline.
        /// </summary>
        private void drawTextOut1(System.Drawing.Graphics e, string val, Font font, Brush brush, Point point)
        {
            e.DrawString(val, font, brush, point);
        }
        #endregion


        #endregion
        #region FORM EVENTS
        #region FORM
        private void statistic_Load(object sender, System.EventArgs e)
        {
            // The corners follow the window's size as it is laid out.
            drawReg(ClientSize.Width, ClientSize.Height, 24);
        }

        private void pbClose_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void but_ok_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }
        #endregion
        #region MAIN FORM
        private void statistic_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Stores the negated click position within the form so MouseMove can keep that point
            // under the cursor.
            mouse_offset = new Point(-e.X, -e.Y);
        }

        private void statistic_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void statistic_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {

                // With the left button held, a cursor at screen (500, 300) and a click at (30, 10)
                // place the form at (470, 290).
                Point mousePos = Control.MousePosition;
                mousePos.Offset(mouse_offset.X, mouse_offset.Y);
                Location = mousePos;
            }
        }

        private void statistic_Activated(object sender, System.EventArgs e)
        {
            // Activating the window takes and logs a fresh sample before raising it to full
            // opacity.
            update();
            targetOpacity = 1;
        }

        private void statistic_Deactivate(object sender, System.EventArgs e)
        {
            // Also bound to Leave; an inactive window fades to 0.6.
            targetOpacity = 0.6;
        }
        #endregion
        #region CUSTOM FORM METHODS
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Runs every 50 ms and steps 0.1 toward the target, so going from 1 to 0.6 takes four
            // ticks.
            if (targetOpacity != this.Opacity)
            {
                if (targetOpacity < this.Opacity) { this.Opacity -= 0.1; }
                else if (targetOpacity > this.Opacity) { this.Opacity += 0.1; }

                // Rounding to one decimal removes the floating-point drift of repeated 0.1 steps,
                // so Opacity reaches the target exactly and the stepping stops.
                this.Opacity = Math.Round(this.Opacity, 1);
                targetOpacity = Math.Round(targetOpacity, 1);
            }
        }

        /// <summary>
        /// Clips the window to a rounded rectangle made of four 90-degree arcs (top-left,
        /// top-right, bottom-right, bottom-left), joined by straight edges. r is set to 24 whatever
        /// value is passed in. Any exception leaves the region as it was.
        /// </summary>
        private void drawReg(int w, int h, int r)
        {
            try
            {
                GraphicsPath path = new GraphicsPath();
                r = 24;
                path.AddArc(0, 0, r, r, 180, 90);//1
                path.AddArc(w - r, 0, r, r, 270, 90);//2
                path.AddArc(w - r, h - r, r, r, 0, 90);//3
                path.AddArc(0, h - r, r, r, 90, 90);//4
                // libgdiplus leaves an open figure out of a region, so the outline is closed.
                path.CloseFigure();
                this.Region = new System.Drawing.Region(path);
            }
            catch { }
        }

        /// <summary>
        /// timerStat fires every 60 s, so one sample per minute is logged while the window exists.
        /// </summary>
        private void timerStat_Tick(object sender, System.EventArgs e)
        {
            update();                
        }
        #endregion
        #region BUTTON EVENTS
        /// <summary>
        /// Rebins and repaints without taking a new sample.
        /// </summary>
        private void butRefresh_Click(object sender, System.EventArgs e)
        {
            getStatData();
            Refresh();
        }

        /// <summary>
        /// Each view button sets sID and rebins straight away for the current date.
        /// </summary>
        private void rbYear_CheckedChanged(object sender, System.EventArgs e)
        {
            sID = csYEAR;
            drawStat();
        }

        private void rbMonth_CheckedChanged(object sender, System.EventArgs e)
        {
            sID = csMONTH;
            drawStat();
        }

        private void rbDay_CheckedChanged(object sender, System.EventArgs e)
        {
            sID = csDAY;
            drawStat();
        }
        /// <summary>
        /// Shows the calendar with its ok and cancel buttons; nothing changes until ok is pressed.
        /// </summary>
        private void butDatePick_Click(object sender, System.EventArgs e)
        {
            cal.Visible = true;
            but_hideCal.Visible = true;
            but_cancelCal.Visible = true;
        }

        private void but_cancelCal_Click(object sender, System.EventArgs e)
        {
            cal.Visible = false;
            but_hideCal.Visible = false;
            but_cancelCal.Visible = false;
        }

        private void but_hideCal_Click(object sender, System.EventArgs e)
        {
            // The first selected day becomes CurrentDate for every view; the cancel handler is
            // reused only to hide the picker.
            CurrentDate = cal.SelectionStart;
            but_cancelCal_Click(sender, e);
            drawStat();
        }

        /// <summary>
        /// The refresh picture takes a new sample, just as the minute timer does.
        /// </summary>
        private void but_refresh_Click(object sender, System.EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Hovering swaps in the highlighted close image.
        /// </summary>
        private void pbClose_MouseEnter(object sender, System.EventArgs e)
        {
            pbClose.BackgroundImage = imgClose_over;
        }

        private void pbClose_MouseLeave(object sender, System.EventArgs e)
        {
            pbClose.BackgroundImage = imgClose;
        }
        #endregion

        #endregion
    }
}
