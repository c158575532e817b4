/*
 * A frameless, always-on-top window shows network download and upload speed and CPU load as text,
 * bars and a scrolling history strip, and mirrors them in a redrawn tray icon. Load reads the
 * registry settings and serial or trial state, builds the skinned menu and starts three timers.
 * TimerCounter eases the displayed values and redraws the window, timer2 updates the running
 * totals and the tray icon, and timerPrc samples the idle process. Most rendering state lives in
 * shared fields that the timers, mouse handlers and menu handlers all read and write. Settings
 * such as position, display mode and trial start are written straight back to the registry.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using Utility.AdvMenu;
using System.Drawing.Drawing2D;

namespace midetec
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Build number compared with the four leading characters of the stored trial value and
		/// passed to the updater as its second argument.
		/// </summary>
		public static string build="1820";
		public static string sRelease="1.82";
		public static string sDate="12/19/2005";
		/// <summary>
		/// Set when the trial period has run out; it forces targetOpacity to 0 on every draw and
		/// blocks the options, statistic and minimize actions.
		/// </summary>
		public static bool expired=false;
		/// <summary>
		/// Polled by TimerCounter_Tick, which stops both drawing timers and closes the form once
		/// this is true.
		/// </summary>
		public static bool bClose=false;
		/// <summary>
		/// Skin folder that loadImg reads from, resolved once from the startup path.
		/// </summary>
		public static string imgPath=Application.StartupPath+@"\ui\default\";
		/// <summary>
		/// Opened writable by getRegestry before anything else in Load uses it; every settings read
		/// and write goes through this key.
		/// </summary>
		public static RegistryKey settingsKey=null;
		public static RegistryKey ffSettingsKey=null;
		private System.Windows.Forms.Timer TimerCounter;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		public static NetworkMonitor monitor=null;
		public static NetworkAdapter adapter=null;
		public static NetworkAdapter[] adapters=null;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem miOptions;
		private System.Windows.Forms.PictureBox pbStat;
		private System.Windows.Forms.PictureBox pbOptions;
		private System.Windows.Forms.MenuItem miStatistic;
		private System.Windows.Forms.MenuItem miBuy;
		private System.Windows.Forms.MenuItem miAuth;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem miTitleBars;
		private System.Windows.Forms.MenuItem miTitleArea;
		private System.Windows.Forms.PictureBox pbClose;
		private System.Windows.Forms.ImageList imageListToolbar;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem miForum;
		private System.Windows.Forms.MenuItem miWeb;
		private System.Windows.Forms.MenuItem miTitleArea1;
		private System.Windows.Forms.MenuItem miTitleArea2;
		private System.Windows.Forms.PictureBox pbUpDn;
		private System.Windows.Forms.PictureBox pbUpDnSum;
		private System.Windows.Forms.PictureBox pbBar;
		private System.Windows.Forms.PictureBox pbArea;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerPrc;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.Label lExpires;

		public ContextMenu origContex;
		private Utility.AdvMenu.AdvMenu advMenu;
		public ArrayList ContexMenuStrings;

		// render engine >>
		public static bool bReflections=false;

		// more options >>
		public static bool bAutoSpeed=true;
		/// <summary>
		/// When true, download and upload share one auto scale (autoLineSpeed); when false, upload
		/// gets its own (autoUpSpeed).
		/// </summary>
		public static bool bLockSpeed=true;

		/// <summary>
		/// Selects the second text line: CPU load when true, upload speed when false.
		/// </summary>
		public static bool bCpuUpload=true;
		/// <summary>
		/// Manual full-scale values in Kbps, used only while bAutoSpeed is false.
		/// </summary>
		public static double lineSpeed=1000;
		public static double upSpeed=1000;

		/// <summary>
		/// 0, 1 or 2; timer2_Elapsed maps it to timer intervals and to the divisor used for the
		/// running totals.
		/// </summary>
		public static int refreshSpeed=2;

		/// <summary>
		/// Running maxima of observed speeds in Kbps; they start at 1 so the scale divisions never
		/// divide by zero, and they only grow.
		/// </summary>
		public static double autoLineSpeed=1;
		public static double autoUpSpeed=1;

		Image imgToolbar;
		Image imgToolbar_bkg;

		public string ver;
		public bool activated=false;


		public string expires;
		/// <summary>
		/// Named mutex held for the process lifetime so Main can detect a second instance.
		/// </summary>
		static Mutex s_Mutex; // single instance

		public options opt;
		public statistic stat;
		public serial seri;

		/// <summary>
		/// Takes a snapshot of all top-level menu labels, one entry per item so indices match
		/// contextMenu1. An item with more than one child becomes a nested list holding its own
		/// text followed by its children's texts; every other item becomes a plain string.
		/// </summary>
		public ArrayList createContexMenuStrings(ContextMenu ctxMnu){
			System.Collections.ArrayList arrMen=new System.Collections.ArrayList();
			for(int i=0;i<ctxMnu.MenuItems.Count;i++){
				// An item with exactly one child counts as a plain item here, and createMenu uses
				// the same test, so both stay in step.
				if(ctxMnu.MenuItems[i].MenuItems.Count>1){
					arrMen.Add(new System.Collections.ArrayList());
					((System.Collections.ArrayList)arrMen[i]).Add(ctxMnu.MenuItems[i].Text);
					for(int j=0;j<ctxMnu.MenuItems[i].MenuItems.Count;j++){
						((System.Collections.ArrayList)arrMen[i]).Add(ctxMnu.MenuItems[i].MenuItems[j].Text);
					}
				}else{
					arrMen.Add(ctxMnu.MenuItems[i].Text);
				}
			}
			return arrMen;
		}
		/// <summary>
		/// Writes the labels stored in ContexMenuStrings back onto the menu items, then rebuilds
		/// the owner-drawn menu from them. Because toggles only edit ContexMenuStrings, calling
		/// this is what makes a changed label visible.
		/// </summary>
		public void createMenu(){
			for(int i=0;i<contextMenu1.MenuItems.Count;i++){
				if(contextMenu1.MenuItems[i].MenuItems.Count>1){
					// Element 0 of the nested list is the parent label, so child j reads element
					// j+1.
					contextMenu1.MenuItems[i].Text=((System.Collections.ArrayList)ContexMenuStrings[i])[0].ToString();
					for(int j=0;j<contextMenu1.MenuItems[i].MenuItems.Count;j++){
						contextMenu1.MenuItems[i].MenuItems[j].Text=((System.Collections.ArrayList)ContexMenuStrings[i])[j+1].ToString();
					}
				}else{
					contextMenu1.MenuItems[i].Text=ContexMenuStrings[i].ToString();
				}
			}

			// The image list has to be set before UpdateMenu so the rebuilt menu picks up the
			// recomposed toolbar images.
			advMenu.MenuImages=imageListToolbar;
			advMenu.UpdateMenu(contextMenu1,new Utility.AdvMenu.AdvMenuClickEvent(advMenuClick));
			advMenu.BarColor=Color.FromArgb(110,110,130);
			advMenu.BackColor=Color.FromArgb(81,81,99);
			advMenu.FrameColor=Color.FromArgb(255,255,255);
			advMenu.SelectionColor=Color.FromArgb(110,110,130);
		}

		/// <summary>
		/// Recomposes every toolbar image from the two skin images, painting the background first
		/// and then this index's slice of the toolbar strip on top.
		/// </summary>
		public void createImagelist(){
			// The list keeps the depth its stream gave it: Mono, which reads every stream as 32 bit,
			// empties the list when the depth is changed afterwards.
			for(int i=0;i<imageListToolbar.Images.Count;i++){
				Image tmpSmallImage=imageListToolbar.Images[i];
				Graphics gp=Graphics.FromImage(tmpSmallImage);
				gp.CompositingMode=CompositingMode.SourceOver;
				gp.CompositingQuality=CompositingQuality.HighQuality;
				gp.Clear(System.Drawing.Color.FromArgb(110,110,130));
				gp.DrawImageUnscaled(imgToolbar_bkg,0,0);
				// Slice i starts at x = i*25 in the strip, and the 25x20 list image limits what is
				// kept; for example, index 3 starts at x = 75.
				gp.DrawImage(imgToolbar,0,0,new Rectangle(i*25,0,25+i*25,20),System.Drawing.GraphicsUnit.Pixel);
				imageListToolbar.Images[i]=tmpSmallImage;
				gp.Dispose();
				tmpSmallImage.Dispose();
			}
		}

		/// <summary>
		/// Reads the settings keys and decides between registered and trial mode. It must run
		/// before the menu snapshot in Load, because it removes menu items and that snapshot has to
		/// match the final menu.
		/// </summary>
		public void getRegestry(){
			settingsKey=Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("io").OpenSubKey("on05",true);
			try{
				// The second key is optional, so a failure here is swallowed and ffSettingsKey
				// stays null.
				ffSettingsKey=Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("io").OpenSubKey("ot05",true);
				Console.WriteLine("ot found");
			}catch{}
			seri=new serial();
			// Records the startup folder on each launch.
			settingsKey.SetValue("lunch_path",Application.StartupPath);
			if(seri.chkSerial(settingsKey.GetValue("sn").ToString())){
				// Items 8 to 10 (buy, enter serial and the separator below them) are disposed from
				// the highest index down, so the lower indices still point at the intended items.
				contextMenu1.MenuItems[10].Dispose();
				contextMenu1.MenuItems[9].Dispose();
				contextMenu1.MenuItems[8].Dispose();
				activated=true;
				System.Console.WriteLine("REGISTRED");
				lExpires.Visible=false;
			}else{
				Console.WriteLine("NOT REGISTRED");
				miBuy.Enabled=true;
				miAuth.Enabled=true;
				// The stored trial value has the form "<4-digit build>:<ticks>"; a missing value,
				// an unparsable one, or one from an older build leads to a rewrite with the
				// current time.
				bool exist=true;
				string valStart;
				try{
					valStart=settingsKey.GetValue("on_ts_fs").ToString();
					if(Convert.ToInt16(valStart.Substring(0,4))<Convert.ToInt16(build)){
						exist=false;
					}
				}catch{
					exist=false;
				}
				if(!exist){
					settingsKey.SetValue("on_ts_fs",build+":"+DateTime.Now.Ticks);
					Console.WriteLine("write: "+settingsKey.GetValue("on_ts_fs"));
					settingsKey.Flush();
				}
				valStart=settingsKey.GetValue("on_ts_fs").ToString();
				// Substring(5) skips the four build digits and the colon, leaving the start ticks.
				Int64 val=Convert.ToInt64(valStart.Substring(5,valStart.Length-5));
				// Elapsed time in ticks is treated as a DateTime counted from year 1, so nnow.Day
				// is the elapsed whole days plus one.
				Int64 now=DateTime.Now.Ticks-val;
				DateTime nowCompare=new DateTime(now);
				Console.WriteLine("day: "+nowCompare.Day);

				DateTime nnow=new DateTime(now);
				// The limit is the tick count of seven days, measured from the same zero point as
				// nnow.
				DateTime xx=new DateTime(0);
				xx=xx.AddDays(7);
				Console.WriteLine(nnow.Ticks+" - "+xx.Ticks);
				Console.WriteLine(nnow+" - "+xx);
				double nowD=nnow.Ticks;
				double xxD=xx.Ticks;
				// For example, 8 elapsed days exceeds 7 days of ticks, so the window fades out and
				// the serial form is shown instead.
				if(nowD>xxD){
					Console.WriteLine("EXPIRED");
					expired=true;
					targetOpacity=0;
					this.Hide();
					seri.Show();
				}else{
					Console.WriteLine("NOT !!!!! EXPIRED");
					// Day is one-based. With 2 elapsed days, nnow is January 3 of year 1, so the
					// label reads 8-3 = 5 of the seven days.
					expires=Convert.ToString(8-nnow.Day)+" days\nremaining";
					lExpires.Visible=true;
					lExpires.Text=expires.ToString();
				}
			}
		}

		/// <summary>
		/// Checks the updater executable's file description. A mismatch or a read failure shows an
		/// error and sets bClose, which the next TimerCounter tick acts on. After that it launches
		/// the updater in the background, with any start failure ignored.
		/// </summary>
		private void traceStartup(){
			try{
				FileVersionInfo info=FileVersionInfo.GetVersionInfo(Application.StartupPath+"\\"+"io_update.exe");
				if(info.FileDescription!="welroNex live update"){
					MessageBox.Show("Filesystem has been modified. You have to reinstall welmeRo. You can download the latest version at http://www.welronex.example/","Critical error");
					bClose=true;
				}
			}catch{
				MessageBox.Show("Filesystem has been modified. You have to reinstall welmeRo. You can download the latest version at http://www.welronex.example/","Critical error");
				bClose=true;
			}
			try{
				Process updateProcStart=new Process();
				updateProcStart.StartInfo.FileName=Application.StartupPath+@"\io_update.exe";
				// Arguments are the settings key name, the build and "false"; the manual "check
				// for updates" menu item passes "true" instead.
				updateProcStart.StartInfo.Arguments="on05 "+build+" false";
				updateProcStart.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
				updateProcStart.StartInfo.UseShellExecute=false;
				updateProcStart.Start();
			}catch{}
		}

		/// <summary>
		/// Loads every skin bitmap and creates the brushes, pens and fonts the draw methods reuse
		/// on each tick. Download is drawn in green, upload in orange and CPU in blue throughout.
		/// </summary>
		public FormMain()
		{
			InitializeComponent();
			imgToolbar=loadImg("imgToolbar");
			imgToolbar_bkg=loadImg("imgToolbar_bkg");
			icoImg=loadImg("icoImg");
			imgUpDnTxt_bkg=loadImg("imgUpDnTxt_bkg");
			imgUpDnSum_bkg=loadImg("imgUpDnSum_bkg");
			imgBarTitle_bkg=loadImg("imgBarTitle_bkg");
			imgBarBot_bkg=loadImg("imgBarBot_bkg");
			imgAreaRaw=loadImg("imgAreaRaw");
			img_1=loadImg("img_1");
			imgBarOver=loadImg("imgBarOver");
			imgOptStat=loadImg("imgOptStat");
			imgOptStat_over=loadImg("imgOptStat_over");
			imgOptStat_down=loadImg("imgOptStat_down");
			imgOptBut=loadImg("imgOptBut");
			imgOptBut_over=loadImg("imgOptBut_over");
			imgOptBut_down=loadImg("imgOptBut_down");
			imgClose=loadImg("imgClose");
			imgClose_over=loadImg("imgClose_over");
			imgClose_down=loadImg("imgClose_down");
			brushIconDnUp=new TextureBrush(loadImg("texIconDnUp"));
			brushIconCpu=new TextureBrush(loadImg("texIconCpu"));
			brushDnUp=new TextureBrush(loadImg("texDnUp"));
			brushDnUp_bot=new TextureBrush(loadImg("texDnUp_bot"));
			brush=new SolidBrush(Color.FromArgb(162,255,0));
			brush1=new SolidBrush(Color.FromArgb(253,169,50));
			brush2=new SolidBrush(Color.FromArgb(120,170,255));
			brushB=new SolidBrush(Color.Black);
			// Semi-transparent white and black brushes give drawTextOut its outline: one light
			// copy offset up-left, dark copies at the other diagonals.
			brushW=new SolidBrush(Color.FromArgb(90,255,255,255));
			brushAr=new SolidBrush(Color.FromArgb(120,255,255,255));
			brushAUp=new SolidBrush(Color.FromArgb(150,253,169,50));
			brushADn=new SolidBrush(Color.FromArgb(150,162,255,0));
			brushACp=new SolidBrush(Color.FromArgb(100,120,170,255));
			brushAW1=new SolidBrush(Color.White);
			penr=new Pen(Color.FromArgb(80,255,255,255));
			font=new Font("Verdana",6f);
			fontA=new Font("Verdana",6f);
			// The process list is taken once here; the docking code in MouseMove only checks
			// whether it was non-empty at startup.
			prcFF=Process.GetProcessesByName("firefox");
		}

		/// <summary>
		/// Loads a skin image from imgPath. libgdiplus does not map the backslashes of the path, so
		/// the file is opened as a stream, and the image is copied so the stream can be closed.
		/// </summary>
		private Bitmap loadImg(string name){
			System.IO.FileStream fs=new System.IO.FileStream(imgPath+name+".png",System.IO.FileMode.Open,System.IO.FileAccess.Read);
			Image raw=Image.FromStream(fs);
			Bitmap img=new Bitmap(raw);
			raw.Dispose();
			fs.Close();
			return img;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.TimerCounter = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.miTitleBars = new System.Windows.Forms.MenuItem();
			this.miTitleArea = new System.Windows.Forms.MenuItem();
			this.miTitleArea1 = new System.Windows.Forms.MenuItem();
			this.miTitleArea2 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.miOptions = new System.Windows.Forms.MenuItem();
			this.miStatistic = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.miBuy = new System.Windows.Forms.MenuItem();
			this.miAuth = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.miForum = new System.Windows.Forms.MenuItem();
			this.miWeb = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pbStat = new System.Windows.Forms.PictureBox();
			this.pbOptions = new System.Windows.Forms.PictureBox();
			this.pbClose = new System.Windows.Forms.PictureBox();
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.pbUpDn = new System.Windows.Forms.PictureBox();
			this.pbUpDnSum = new System.Windows.Forms.PictureBox();
			this.pbBar = new System.Windows.Forms.PictureBox();
			this.pbArea = new System.Windows.Forms.PictureBox();
			this.lExpires = new System.Windows.Forms.Label();
			this.timerPrc = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// TimerCounter
			// 
			this.TimerCounter.Interval = 60;
			this.TimerCounter.Tick += new System.EventHandler(this.TimerCounter_Tick);
			// 
			// timer2
			// 
			this.timer2.Interval = 250;
			this.timer2.Tick += new System.EventHandler(this.timer2_Elapsed);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem4,
																						 this.menuItem7,
																						 this.miOptions,
																						 this.miStatistic,
																						 this.menuItem5,
																						 this.menuItem3,
																						 this.menuItem2,
																						 this.menuItem6,
																						 this.miBuy,
																						 this.miAuth,
																						 this.menuItem8,
																						 this.miForum,
																						 this.miWeb,
																						 this.menuItem9,
																						 this.menuItem12,
																						 this.menuItem10,
																						 this.menuItem11,
																						 this.menuItem1});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miTitleBars,
																					  this.miTitleArea,
																					  this.miTitleArea1,
																					  this.miTitleArea2});
			this.menuItem4.Text = "03title display / (area effect)";
			// 
			// miTitleBars
			// 
			this.miTitleBars.Index = 0;
			this.miTitleBars.Text = "20bars";
			this.miTitleBars.Click += new System.EventHandler(this.miTitleBars_Click);
			// 
			// miTitleArea
			// 
			this.miTitleArea.Index = 1;
			this.miTitleArea.Text = "21area (normal)";
			this.miTitleArea.Click += new System.EventHandler(this.miTitleArea_Click);
			// 
			// miTitleArea1
			// 
			this.miTitleArea1.Index = 2;
			this.miTitleArea1.Text = "23area (time stretch)";
			this.miTitleArea1.Click += new System.EventHandler(this.miTitleArea1_Click);
			// 
			// miTitleArea2
			// 
			this.miTitleArea2.Index = 3;
			this.miTitleArea2.Text = "22area (blur out)";
			this.miTitleArea2.Click += new System.EventHandler(this.miTitleArea2_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// miOptions
			// 
			this.miOptions.Index = 2;
			this.miOptions.Text = "01options";
			this.miOptions.Click += new System.EventHandler(this.miOptions_Click);
			// 
			// miStatistic
			// 
			this.miStatistic.Index = 3;
			this.miStatistic.Text = "08statistic";
			this.miStatistic.Click += new System.EventHandler(this.miStatistic_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 4;
			this.menuItem5.Text = "-";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 5;
			this.menuItem3.Text = "13more";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 6;
			this.menuItem2.Text = "11minimize";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 7;
			this.menuItem6.Text = "-";
			// 
			// miBuy
			// 
			this.miBuy.Enabled = false;
			this.miBuy.Index = 8;
			this.miBuy.Text = "14buy";
			this.miBuy.Click += new System.EventHandler(this.miBuy_Click);
			// 
			// miAuth
			// 
			this.miAuth.Enabled = false;
			this.miAuth.Index = 9;
			this.miAuth.Text = "15enter serial";
			this.miAuth.Click += new System.EventHandler(this.miAuth_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 10;
			this.menuItem8.Text = "-";
			// 
			// miForum
			// 
			this.miForum.Index = 11;
			this.miForum.Text = "00forum (report bugs, post ideas, ...)";
			this.miForum.Click += new System.EventHandler(this.miForum_Click);
			// 
			// miWeb
			// 
			this.miWeb.Index = 12;
			this.miWeb.Text = "09website";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 13;
			this.menuItem9.Text = "-";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 14;
			this.menuItem12.Text = "check for updates";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 15;
			this.menuItem10.Text = "about welmeRo 2005";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 16;
			this.menuItem11.Text = "-";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 17;
			this.menuItem1.Text = "02close";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "welmeRo 2005 loading...";
			this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDown);
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
			// 
			// pbStat
			// 
			this.pbStat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbStat.BackgroundImage")));
			this.pbStat.Location = new System.Drawing.Point(9, 33);
			this.pbStat.Name = "pbStat";
			this.pbStat.Size = new System.Drawing.Size(70, 20);
			this.pbStat.TabIndex = 3;
			this.pbStat.TabStop = false;
			this.pbStat.Click += new System.EventHandler(this.pbStat_Click);
			this.pbStat.MouseEnter += new System.EventHandler(this.pbStat_MouseEnter);
			this.pbStat.MouseLeave += new System.EventHandler(this.pbStat_MouseLeave);
			this.pbStat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbStat_MouseDown);
			// 
			// pbOptions
			// 
			this.pbOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbOptions.BackgroundImage")));
			this.pbOptions.Location = new System.Drawing.Point(137, 33);
			this.pbOptions.Name = "pbOptions";
			this.pbOptions.Size = new System.Drawing.Size(70, 20);
			this.pbOptions.TabIndex = 4;
			this.pbOptions.TabStop = false;
			this.pbOptions.Click += new System.EventHandler(this.pbOptions_Click);
			this.pbOptions.MouseEnter += new System.EventHandler(this.pbOptions_MouseEnter);
			this.pbOptions.MouseLeave += new System.EventHandler(this.pbOptions_MouseLeave);
			this.pbOptions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbOptions_MouseDown);
			// 
			// pbClose
			// 
			this.pbClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbClose.BackgroundImage")));
			this.pbClose.Location = new System.Drawing.Point(157, 88);
			this.pbClose.Name = "pbClose";
			this.pbClose.Size = new System.Drawing.Size(50, 20);
			this.pbClose.TabIndex = 5;
			this.pbClose.TabStop = false;
			this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
			this.pbClose.MouseEnter += new System.EventHandler(this.pbClose_MouseEnter);
			this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
			this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbClose_MouseDown);
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageListToolbar.ImageSize = new System.Drawing.Size(25, 20);
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.Empty;
			// 
			// pbUpDn
			// 
			this.pbUpDn.BackColor = System.Drawing.Color.DimGray;
			this.pbUpDn.Location = new System.Drawing.Point(158, 3);
			this.pbUpDn.Name = "pbUpDn";
			this.pbUpDn.Size = new System.Drawing.Size(55, 20);
			this.pbUpDn.TabIndex = 6;
			this.pbUpDn.TabStop = false;
			this.pbUpDn.Visible = false;
			this.pbUpDn.Click += new System.EventHandler(this.FormMain_Click);
			this.pbUpDn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
			this.pbUpDn.DoubleClick += new System.EventHandler(this.FormMain_DoubleClick);
			this.pbUpDn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
			this.pbUpDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
			// 
			// pbUpDnSum
			// 
			this.pbUpDnSum.BackColor = System.Drawing.Color.DimGray;
			this.pbUpDnSum.Location = new System.Drawing.Point(9, 56);
			this.pbUpDnSum.Name = "pbUpDnSum";
			this.pbUpDnSum.Size = new System.Drawing.Size(140, 27);
			this.pbUpDnSum.TabIndex = 7;
			this.pbUpDnSum.TabStop = false;
			this.pbUpDnSum.Visible = false;
			this.pbUpDnSum.Click += new System.EventHandler(this.FormMain_Click);
			this.pbUpDnSum.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
			this.pbUpDnSum.DoubleClick += new System.EventHandler(this.FormMain_DoubleClick);
			this.pbUpDnSum.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
			this.pbUpDnSum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
			// 
			// pbBar
			// 
			this.pbBar.BackColor = System.Drawing.Color.DimGray;
			this.pbBar.Location = new System.Drawing.Point(9, 83);
			this.pbBar.Name = "pbBar";
			this.pbBar.Size = new System.Drawing.Size(140, 20);
			this.pbBar.TabIndex = 8;
			this.pbBar.TabStop = false;
			this.pbBar.Visible = false;
			this.pbBar.Click += new System.EventHandler(this.FormMain_Click);
			this.pbBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
			this.pbBar.DoubleClick += new System.EventHandler(this.FormMain_DoubleClick);
			this.pbBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
			this.pbBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
			// 
			// pbArea
			// 
			this.pbArea.BackColor = System.Drawing.Color.DimGray;
			this.pbArea.Location = new System.Drawing.Point(18, 3);
			this.pbArea.Name = "pbArea";
			this.pbArea.Size = new System.Drawing.Size(135, 20);
			this.pbArea.TabIndex = 9;
			this.pbArea.TabStop = false;
			this.pbArea.Visible = false;
			this.pbArea.Click += new System.EventHandler(this.FormMain_Click);
			this.pbArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
			this.pbArea.DoubleClick += new System.EventHandler(this.FormMain_DoubleClick);
			this.pbArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
			this.pbArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
			// 
			// lExpires
			// 
			this.lExpires.BackColor = System.Drawing.Color.Transparent;
			this.lExpires.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
			this.lExpires.ForeColor = System.Drawing.Color.IndianRed;
			this.lExpires.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lExpires.Location = new System.Drawing.Point(150, 53);
			this.lExpires.Name = "lExpires";
			this.lExpires.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lExpires.Size = new System.Drawing.Size(58, 31);
			this.lExpires.TabIndex = 10;
			this.lExpires.Text = "0 days remaining";
			this.lExpires.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lExpires.Visible = false;
			this.lExpires.Click += new System.EventHandler(this.FormMain_Click);
			this.lExpires.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
			this.lExpires.DoubleClick += new System.EventHandler(this.FormMain_DoubleClick);
			this.lExpires.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
			this.lExpires.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
			// 
			// timerPrc
			// 
			this.timerPrc.Interval = 500;
			this.timerPrc.Tick += new System.EventHandler(this.timerPrc_Tick);
			// 
			// FormMain
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(217, 108);
			this.Controls.Add(this.lExpires);
			this.Controls.Add(this.pbArea);
			this.Controls.Add(this.pbBar);
			this.Controls.Add(this.pbUpDnSum);
			this.Controls.Add(this.pbUpDn);
			this.Controls.Add(this.pbClose);
			this.Controls.Add(this.pbOptions);
			this.Controls.Add(this.pbStat);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.Opacity = 0.01;
			this.ShowInTaskbar = false;
			this.Text = "welmeRo 2005";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
			this.Click += new System.EventHandler(this.FormMain_Click);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.DoubleClick += new System.EventHandler(this.FormMain_DoubleClick);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
			this.Activated += new System.EventHandler(this.FormMain_Activated);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
			this.Leave += new System.EventHandler(this.FormMain_Leave);
			this.Enter += new System.EventHandler(this.FormMain_Enter);
			this.Deactivate += new System.EventHandler(this.FormMain_Deactivate);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Releases the native icon handle created by Bitmap.GetHicon in timer2_Elapsed.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")] private static extern bool DestroyIcon(IntPtr hIcon);

		[STAThread]
		static void Main() { 
			// The first process creates the mutex already owned, and the zero-timeout wait then
			// succeeds because the owning thread may enter it again. In a later process another
			// owner holds it, so the wait fails and only the message is shown.
			s_Mutex = new Mutex(true,"midetec");
			Application.EnableVisualStyles();
			Application.DoEvents();
			if(s_Mutex.WaitOne(0,false)){
				Application.Run(new FormMain());
			}else{
				MessageBox.Show("Another instance running. \nclick on trayicon if application is not visible.");
			}
		}
		/// <summary>
		/// Startup order matters. The registry comes first because everything after it uses
		/// settingsKey, and the image list must be composed before chkTitleDsp copies its slots.
		/// The menu snapshot follows getRegestry's item removal, and the timers start before
		/// traceStartup so a bClose set there is seen on the next tick.
		/// </summary>
		private void FormMain_Load(object sender, System.EventArgs e){
			getRegestry();
			createImagelist();

			// regestry - objects >>
			try{
				// -1 selects bars on top; 0 to 2 pick the area mode with the area on top. Unboxing
				// a missing value throws, and the catch then stores the default 0.
				int tDisp=(int)settingsKey.GetValue("titleDsp");
				if(tDisp==-1){
					chkTitleDsp(true);
				}else{
					areaMode=tDisp;
					chkTitleDsp(false);
				}
			}catch{
				settingsKey.SetValue("titleDsp",0);
			}
			/////////////////////////
			advMenu=new Utility.AdvMenu.AdvMenu();
			// The snapshot is taken after getRegestry may have removed items, so the indices 5 and
			// 6 used by the toggles still refer to more/less and minimize.
			ContexMenuStrings=createContexMenuStrings(contextMenu1);
			createMenu();
			///////////////////////////
			// CNetworkMonitor >>
			try{
				// A failed monitor leaves monitor null, and the next block's failure is swallowed
				// too, so adapters stays null.
				monitor=new NetworkMonitor();
			}catch{}
			try{
				adapters=monitor.Adapters;
			}catch{}

			//////////////////////////
			opt=new options();
			stat=new statistic();

			// Applies the collapsed window shape and the matching "more" label before the form is
			// first shown.
			drawReg(bMore);
			this.ContextMenu=contextMenu1;

			///////////////////////
			// Windows' idle process has no counterpart elsewhere; without it the CPU load stays
			// unmeasured.
			try{
				// Process id 0 is the idle process. The first sample here is the total idle time
				// so far, which the clamp in TimerCounter_Tick limits; later samples come from
				// timerPrc.
				prcIdle=Process.GetProcessById(0);
				curIdle=prcIdle.TotalProcessorTime.TotalMilliseconds-stopIdle;
				stopIdle=prcIdle.TotalProcessorTime.TotalMilliseconds;
				//////////////////////
				timerPrc.Enabled=true;
			}catch{}
			TimerCounter.Enabled = true;
			timer2.Enabled = true;
			///////////////////////
			traceStartup();
			// A missing or unparsable saved position leaves the default location.
			try{
				System.Drawing.Point locLoc=new System.Drawing.Point(0,0);
				locLoc.X=Convert.ToInt32(settingsKey.GetValue("locX").ToString());
				locLoc.Y=Convert.ToInt32(settingsKey.GetValue("locY").ToString());
				this.Location=locLoc;
			}catch{}
			notifyIcon1.Visible=true;
		}
		/// <summary>
		/// Eases curVal toward setVal by one twelfth of the gap per call and snaps once within 0.5.
		/// For example, from 0 toward 24 it returns 2, and from 24.3 toward 24 it returns 24.
		/// </summary>
		public double smoothMove1(double curVal,double setVal){
			if(curVal<setVal+0.5 && curVal>setVal-0.5){
				return setVal;
			}else if(curVal>setVal){
				return curVal+(setVal-curVal)/12;
			}else if(curVal<setVal){
				return curVal-(curVal-setVal)/12;
			}
			return setVal;
		}

		/// <summary>
		/// Runs every 40 to 60 ms. It eases the displayed speeds toward the adapter's current
		/// readings, turns them into percent-like values on the chosen scale, smooths the idle
		/// sample, then redraws. It also handles the shutdown requested through bClose.
		/// </summary>
		private void TimerCounter_Tick(object sender, System.EventArgs e){
			if(bClose){
				timer2.Enabled=false;
				TimerCounter.Enabled=false;
				this.Close();
			}
			/////////////////////////////////
			if( adapter != null ){
				double VAL_Dn=adapter.DownloadSpeedKbps;
				double VAL_Up=adapter.UploadSpeedKbps;
				double speed=15;
				// Each tick closes 1/15 of the gap; for example, from 0 toward 300 Kbps dnVal
				// becomes 20.
				if(dnVal<VAL_Dn){
					dnVal+=(VAL_Dn-dnVal)/speed;
				}
				if(dnVal>VAL_Dn){
					dnVal-=(dnVal-VAL_Dn)/speed;
				}
				if(upVal<VAL_Up){
					upVal+=(VAL_Up-upVal)/speed;
				}
				if(upVal>VAL_Up){
					upVal-=(upVal-VAL_Up)/speed;
				}
				// valDn and valUp are percentages of the scale multiplied by 1.5, so a full-scale
				// speed gives 150, which is roughly the width in pixels of the bars.
				if(bAutoSpeed){
					if(bLockSpeed){
						if(autoLineSpeed<VAL_Dn){
							autoLineSpeed=VAL_Dn;
						}
						if(autoLineSpeed<VAL_Up){
							autoLineSpeed=VAL_Up;
						}
					}else{
						if(autoLineSpeed<VAL_Dn){
							autoLineSpeed=VAL_Dn;
						}
						if(autoUpSpeed<VAL_Up){
							autoUpSpeed=VAL_Up;
						}
					}
					// For example, dnVal 500 with autoLineSpeed 1000 gives 500/1000*100*1.5 = 75.
					valDn=(dnVal/autoLineSpeed*100)*1.5;
					if(bLockSpeed){
						valUp=(upVal/autoLineSpeed*100)*1.5;
					}else{
						valUp=(upVal/autoUpSpeed*100)*1.5;
					}
				}else{
					valDn=(dnVal/lineSpeed*100)*1.5;
					valUp=(upVal/upSpeed*100)*1.5;
				}
			}
			/////////////////////////////////
			iCurIdle=smoothMove1(iCurIdle,curIdle);
			// Idle time is measured per 500 ms sampling interval, so it is clamped to that
			// interval; CPU load is then 100 - iCurIdle*0.2, and 500 ms idle reads as 0 %.
			if(iCurIdle>timerPrc.Interval){
				iCurIdle=timerPrc.Interval;
			}
			draw();
		}
		/////////////////////
		private Image icoImg;
		private double upVal=0;
		private double dnVal=0;

		private double iCurIdle=0;
		private double curIdle=0;
		private double stopIdle=0;
		private Process prcIdle=null;

		private uint iPrcTick=0;

		/// <summary>
		/// Stores the idle process's CPU time since the previous sample in curIdle, then moves
		/// stopIdle forward to the new total.
		/// </summary>
		private void timerPrc_Tick(object sender, System.EventArgs e){
			prcIdle.Refresh();
			curIdle=prcIdle.TotalProcessorTime.TotalMilliseconds-stopIdle;
			stopIdle=curIdle+stopIdle;
		}

		private void LabelUploadValue_Click(object sender, System.EventArgs e){}
		/// <summary>
		/// Opacity that draw fades toward in 0.1 steps; 0 also skips all rendering.
		/// </summary>
		private double targetOpacity=0;
		private void FormMain_Leave(object sender, System.EventArgs e){
			targetOpacity=0.6f;
		}
		private void FormMain_Enter(object sender, System.EventArgs e){
			targetOpacity=1;
		}
		private void FormMain_Activated(object sender, System.EventArgs e){
			targetOpacity=1;
		}
		/// <summary>
		/// Only dims from above 0.6, so a window faded to 0 by minimize or expiry stays hidden.
		/// </summary>
		private void FormMain_Deactivate(object sender, System.EventArgs e){
			if(this.Opacity>0.6){
				targetOpacity=0.6f;
			}
		}
		private Bitmap bmp;
		private TextureBrush brushIconDnUp;
		private TextureBrush brushIconCpu;
		public double valUp=0;
		public double valDn=0;
		/// <summary>
		/// Running totals in kilobits, shared statically; drawText shows them divided by 1000 as
		/// Mb.
		/// </summary>
		public static double valUpSum=0;
		public static double valDnSum=0;
		public string sValUp="";
		public string sValDn="";

		private ArrayList ar;
		private ArrayList ar1;
		private SolidBrush brush;
		private SolidBrush brush1;
		private SolidBrush brush2;
		private SolidBrush brushUp;
		private SolidBrush brushDn;
		private SolidBrush brushR;
		private SolidBrush brushAr;
		private SolidBrush brushAUp;
		private SolidBrush brushADn;
		private SolidBrush brushACp;
		private SolidBrush brushAUp1;
		private SolidBrush brushADn1;
		private SolidBrush brushAW1;
		private SolidBrush brushAB1;
		private Pen penr;
		private Font font;
		private Graphics gArea;

		/// <summary>
		/// Picks the timer intervals for the current refreshSpeed, updates the window and tray
		/// texts, adds to the totals, and redraws the 16x16 tray icon.
		/// </summary>
		private void timer2_Elapsed(object sender, System.EventArgs e){
			int speed=1;
			// speed sets the time share per tick: 0.5 s at 500 ms, 0.25 s at 250 ms and 0.125 s at
			// 125 ms, given as 1/(2*speed).
			if(refreshSpeed==0){
				if(timer2.Interval!=500)timer2.Interval=500;
				if(TimerCounter.Interval!=60)TimerCounter.Interval=60;
			}
			if(refreshSpeed==1){
				if(timer2.Interval!=250)timer2.Interval=250;
				if(TimerCounter.Interval!=50)TimerCounter.Interval=50;
				speed=2;
			}
			if(refreshSpeed==2){
				if(timer2.Interval!=125)timer2.Interval=125;
				if(TimerCounter.Interval!=40)TimerCounter.Interval=40;
				speed=4;
			}
			if(adapter != null){
				this.Text = "d:"+string.Format("{0:n}",adapter.DownloadSpeedKbps)+" | u:"+string.Format("{0:n}",adapter.UploadSpeedKbps);
				notifyIcon1.Text = "d:"+string.Format("{0:n}",adapter.DownloadSpeedKbps)+" | u:"+string.Format("{0:n}",adapter.UploadSpeedKbps);
				// For example, 800 Kbps at refreshSpeed 2 adds 800/2/4 = 100 kilobits for the 125
				// ms tick.
				valDnSum+=adapter.DownloadSpeedKbps/2.0/speed;
				valUpSum+=adapter.UploadSpeedKbps/2.0/speed;
			}
			if(bmp!=null)bmp.Dispose();
			bmp=new Bitmap(16,16);
			Graphics tmpG=Graphics.FromImage(bmp);
			tmpG.DrawImageUnscaled(icoImg,0,0);
			// Left half shows download and right half upload; a value of 150 gives a column 15 px
			// tall, drawn up from the bottom.
			tmpG.FillRectangle(brushIconDnUp,0,16-Convert.ToInt32(valDn*0.1),8,Convert.ToInt32(valDn*0.1));
			tmpG.FillRectangle(brushIconDnUp,8,16-Convert.ToInt32(valUp*0.1),8,Convert.ToInt32(valUp*0.1));
			// The CPU overlay spans the full width, with 100 % load giving the full 16 px.
			tmpG.FillRectangle(brushIconCpu,0,(float)(16-(100-iCurIdle*0.2)*0.16),16,(float)((100-iCurIdle*0.2)*0.16));

			// The icon is rebuilt from a fresh bitmap on every tick; the previous bitmap is
			// disposed at the top of this method.
			System.IntPtr icH=bmp.GetHicon();
			notifyIcon1.Icon = System.Drawing.Icon.FromHandle(icH);
			DestroyIcon(icH);
			tmpG.Dispose();
		}

		/// <summary>
		/// Renders only while the window is meant to be visible, picks the bar and area panels by
		/// display mode, then steps opacity. The "more" view always shows both panels.
		/// </summary>
		private void draw(){
			if(targetOpacity>0){
				drawText();
				if(bMore || bTitleDspBars){
					drawBars();
				}
				if(bMore || !bTitleDspBars){
					drawArea();
				}
				// The picture boxes start hidden and are shown once the first frame exists.
				if(bFirstDraw==false){
					pbUpDn.Visible=true;
					pbUpDnSum.Visible=true;
					pbArea.Visible=true;
					pbBar.Visible=true;
					bFirstDraw=true;
				}
			}
			if(expired){
				targetOpacity=0;
			}
			if(targetOpacity!=this.Opacity){
				if(targetOpacity<this.Opacity){
					this.Opacity-=0.1f;
				}else if(targetOpacity>this.Opacity){
					this.Opacity+=0.1f;
				}
				// Rounding to one decimal keeps the 0.1 steps landing exactly on targets such as
				// 0.6; for example, 1.0 reaches 0.6 in four ticks.
				this.Opacity=Math.Round(this.Opacity,1);
				targetOpacity=Math.Round(targetOpacity,1);
			}
		}
		/// <summary>
		/// Redraws the two-line speed text on a fresh copy of its background, and in the "more"
		/// view also the totals and CPU panel. Each image replaces the previous one, which is
		/// disposed first.
		/// </summary>
		private void drawText(){
			if( adapter != null ){
				sValDn=String.Format("{0:n} Kb/s",adapter.DownloadSpeedKbps);
				sValUp=String.Format("{0:n} Kb/s",adapter.UploadSpeedKbps);
			}
			// The same CPU formula as the bars; for example, iCurIdle 400 gives 100 - 80 = 20.00
			// %.
			sValCpu=String.Format("{0:n} %",Math.Round(100-iCurIdle*0.2,2));
			/////////////////
			//////////////////////
			if(imgUpDnTxt!=null)imgUpDnTxt.Dispose();
			imgUpDnTxt=(Bitmap)imgUpDnTxt_bkg.Clone();
			Graphics graph=Graphics.FromImage(imgUpDnTxt);
			graph.TextRenderingHint=System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			drawTextOut(graph,sValDn,font,brush,new Point(0,0));
			if(bCpuUpload){
				drawTextOut(graph,sValCpu,font,brush2,new Point(0,10));
			}else{
				drawTextOut(graph,sValUp,font,brush1,new Point(0,10));
			}
			
			pbUpDn.Image=imgUpDnTxt;
			graph.Dispose();
			if(bMore){
				if(imgUpDnSum!=null)imgUpDnSum.Dispose();
				imgUpDnSum=(Bitmap)imgUpDnSum_bkg.Clone();
				Graphics graph1=Graphics.FromImage(imgUpDnSum);
				graph1.TextRenderingHint=System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				
				drawTextOut(graph1,String.Format("downloaded: {0:n} Mb",valDnSum/1000),font,brush,new Point(0,0));
				drawTextOut(graph1,String.Format("uploaded:      {0:n} Mb",valUpSum/1000),font,brush1,new Point(0,9));
				drawTextOut(graph1,String.Format("CPU usage:   {0:n}",sValCpu),font,brush2,new Point(0,18));
				
				pbUpDnSum.Image=imgUpDnSum;
				graph1.Dispose();
			}
		}
		//////////////////////
		private void drawBars(){
			if(imgBars!=null)imgBars.Dispose();
			if(bTitleDspBars){
				imgBars=(Bitmap)imgBarTitle_bkg.Clone();
			}else{
				imgBars=(Bitmap)imgBarBot_bkg.Clone();
			}
			Graphics graph=Graphics.FromImage(imgBars);
			if(bTitleDspBars){
				// The rows are download, CPU and upload; CPU is scaled by 1.4, so 100 % fills the
				// 140 px box.
				graph.FillRectangle(brushDnUp,0,2,(float)valDn,5);
				graph.FillRectangle(brushDnUp,0,8,(float)((100-iCurIdle*0.2)*1.4),4);
				graph.FillRectangle(brushDnUp,0,13,(float)valUp,5);
			}else{
				graph.FillRectangle(brushDnUp_bot,0,2,(float)valDn,5);
				graph.FillRectangle(brushDnUp_bot,0,8,(float)((100-iCurIdle*0.2)*1.4),4);
				graph.FillRectangle(brushDnUp_bot,0,13,(float)valUp,5);
			}
			pbBar.Image=imgBars;
			graph.Dispose();
		}
		private Bitmap imgAreaRaw;
		private Bitmap imgArea;
		private Bitmap img_1;
		private Bitmap imgBarOver;

		/// <summary>
		/// Keeps a 400x20 history strip in imgAreaRaw. Each frame shifts or squeezes it left,
		/// appends a 4 px column of CPU, download and upload at x = 396, stores the result back as
		/// the new history, then stretches its newest part into the visible 135x20 panel.
		/// Time-scale hover and drag handling is drawn on top.
		/// </summary>
		private void drawArea(){
			if((bMore || !bTitleDspBars)){
				if(gArea!=null)gArea.Dispose();
				if(imgArea!=null)imgArea.Dispose();
				imgArea=(Bitmap)imgAreaRaw.Clone();
				gArea=Graphics.FromImage(imgArea);
				gArea.CompositingMode=CompositingMode.SourceOver;
				gArea.PixelOffsetMode=PixelOffsetMode.HighQuality;
				gArea.SmoothingMode=SmoothingMode.HighQuality;
				gArea.CompositingQuality=CompositingQuality.HighQuality;
				// Modes 1 and 2 redraw the 400 px history into 396 or 399 px with smoothing, which
				// squeezes and blurs older data. Mode 0 shifts it 1 px left with no interpolation.
				if(areaMode==1){
					gArea.InterpolationMode=InterpolationMode.HighQualityBicubic;
					gArea.DrawImage(imgAreaRaw,0,0,396 ,20);
				}else if(areaMode==2){
					gArea.InterpolationMode=InterpolationMode.Bilinear;
					gArea.DrawImage(imgAreaRaw,0,0,399 ,20);
				}else{
					gArea.InterpolationMode=InterpolationMode.NearestNeighbor;
					gArea.DrawImage(imgAreaRaw,-1,0,400 ,20);
				}
				
				gArea.DrawImageUnscaled(img_1,396 ,0);
				// Column heights: CPU load*0.2, so 100 % is 20 px; download and upload values/8,
				// so 150 is about 19 px.
				gArea.FillRectangle(brushACp ,396 ,(float)(20-(100-iCurIdle*0.2)*0.2),4 ,(float)((100-iCurIdle*0.2)*0.2));
				gArea.FillRectangle(brushADn ,396 ,(float)(20-valDn/8) ,4 ,(float)valDn/8);
				gArea.FillRectangle(brushAUp ,396 ,(float)(20-valUp/8) ,4 ,(float)valUp/8);
				// The composed frame becomes the history for the next tick, before the overlay
				// text and markers are drawn onto imgArea only.
				if(imgAreaRaw!=null)imgAreaRaw.Dispose();
				imgAreaRaw=(Bitmap)imgArea.Clone();
				// Shows the newest timeScale1*2 px of history; for example, timeScale1 200 shows
				// all 400 px squeezed into 135.
				gArea.DrawImage(imgAreaRaw,new Rectangle(0,0,135 ,20),400-timeScale1*2,0,timeScale1*2,20,GraphicsUnit.Pixel);
				// The hover band is a 5 px strip along the top of the area panel, which sits at
				// the top of the window in area mode and at y = 85 in bars mode. Once a time drag
				// has started, it continues regardless of the pointer position.
				if(!bDragApp){
					if(((Control.MousePosition.Y>this.Location.Y+3 && Control.MousePosition.Y<this.Location.Y+3+5) && !bTitleDspBars) || ((Control.MousePosition.Y>this.Location.Y+85 && Control.MousePosition.Y<this.Location.Y+85+5) && bTitleDspBars) || bDragTime){
						//now MouseMonition is correct
						if(((Control.MousePosition.X>this.Location.X+19 && Control.MousePosition.X<this.Location.X+19+135) && !bTitleDspBars) || ((Control.MousePosition.X>this.Location.X+10 && Control.MousePosition.X<this.Location.X+10+135) && bTitleDspBars) || bDragTime){
							//now MouseMonition is correct
							bTimeScale=true;
							Cursor.Current=System.Windows.Forms.Cursors.NoMoveHoriz;
							if(mDown){
								bDragTime=true;
								if(bTitleDspBars){
									// Converts the pointer to a 0 to 135 offset within the panel,
									// using the panel's x offset for the current layout.
									timeScale=Control.MousePosition.X-this.Location.X-10;
								}else{
									timeScale=Control.MousePosition.X-this.Location.X-19;
								}
								if(timeScale<2)timeScale=2;
								if(timeScale>135)timeScale=135;
								// Values from 96 to 104 snap to 100 so the 100 % setting is easy
								// to hit.
								if(timeScale>95 && timeScale<105)timeScale=100;
								string sTime="time-scale: "+timeScale+"%";
								Point pTime=new Point(3,3);
								SolidBrush shadowBrush=new SolidBrush(Color.FromArgb(150,0,0,0));
								gArea.DrawString(sTime,fontA,shadowBrush,new Point(pTime.X-1,pTime.Y-1));
								gArea.DrawString(sTime,fontA,shadowBrush,new Point(pTime.X+1,pTime.Y+1));
								gArea.DrawString(sTime,fontA,shadowBrush,new Point(pTime.X-1,pTime.Y+1));
								gArea.DrawString(sTime,fontA,shadowBrush,new Point(pTime.X+1,pTime.Y-1));
								gArea.DrawString(sTime,fontA,brushAW1,pTime);
								shadowBrush.Dispose();
							}else{
								string sTime="drag to scale time";
								Point pTime=new Point(3,3);
								SolidBrush shadowBrush=new SolidBrush(Color.FromArgb(150,0,0,0));
								gArea.DrawString(sTime,fontA,shadowBrush,new Point(pTime.X-1,pTime.Y-1));
								gArea.DrawString(sTime,fontA,shadowBrush,new Point(pTime.X+1,pTime.Y+1));
								gArea.DrawString(sTime,fontA,shadowBrush,new Point(pTime.X-1,pTime.Y+1));
								gArea.DrawString(sTime,fontA,shadowBrush,new Point(pTime.X+1,pTime.Y-1));
								gArea.DrawString(sTime,fontA,brushAW1,pTime);
								shadowBrush.Dispose();
							}
						}
					}else{
						// Leaving the band clears bTimeScale, which lets MouseMove drag the window
						// again.
						if(Cursor.Current!=System.Windows.Forms.Cursors.Default)Cursor.Current=System.Windows.Forms.Cursors.Default;
						bTimeScale=false;
					}
				}
				// Maps 0 to 135 onto 0 to 200 and clamps it; for example, timeScale 100 gives 148,
				// so the newest 296 px are shown. While timeScale is still 0, the clamp shows only
				// the newest 4 px.
				timeScale1=(int)((float)timeScale/135*200);
				if(timeScale1>200)timeScale1=200;
				if(timeScale1<2)timeScale1=2;
				// The strip from timeScale to the right edge marks the scale position along the
				// top 3 px.
				gArea.FillRectangle(brushAr,timeScale,0,135-timeScale,3);
				gArea.DrawRectangle(penr,0,0,200,3);
				gArea.DrawImageUnscaled(imgBarOver,0,0);
			}
			pbArea.Image=imgArea;
			gArea.Dispose();
		}

		/// <summary>
		/// Draws val with a one-pixel outline: a light copy up-left, dark copies at the other
		/// diagonals, then the text itself in brush on top.
		/// </summary>
		private void drawTextOut(Graphics graph,string val,Font font,Brush brush,Point point){
			graph.DrawString(val,font,brushW,new Point(point.X-1,point.Y-1));
			graph.DrawString(val,font,brushB,new Point(point.X+1,point.Y+1));
			graph.DrawString(val,font,brushB,new Point(point.X-1,point.Y+1));
			graph.DrawString(val,font,brushB,new Point(point.X+1,point.Y-1));
			graph.DrawString(val,font,brush,point);
		}
		
		/// <summary>
		/// 0 is the normal area, 1 is time stretch and 2 is blur out; the value is stored in the
		/// registry as titleDsp.
		/// </summary>
		private int areaMode=0;
		private int timeScale1=2;
		/// <summary>
		/// Pixel offset set by dragging the time scale, from 2 to 135 once dragged.
		/// </summary>
		private int timeScale=0;
		private Font fontA;

		ArrayList upDat;
		ArrayList dnDat;

		bool bFirstDraw=false;

		private Bitmap imgUpDnSum_bkg;
		private Bitmap imgUpDnTxt_bkg;
		private Bitmap imgUpDnTxt;
		private Bitmap imgUpDnSum;
		string sValCpu="0 %";
		///////////////
		private Bitmap imgBars;
		private TextureBrush brushDnUp;
		private TextureBrush brushDnUp_bot;
		private Bitmap imgBarTitle_bkg;
		private Bitmap imgBarBot_bkg;
		//////////////////////
		private SolidBrush brushB;
		private SolidBrush brushW;
		//
		private Point mouse_offset; //Need this to calculate mouse offset for dragging.
		Process[] prcFF;
		/// <summary>
		/// Window position and size that MouseMove snaps against; it docks within 6 px of the
		/// window's left or right edge.
		/// </summary>
		private Point ffLoc=new Point(0,0);

		private bool mDown=false;

		private int iDock=0;
		private int iDockOld=0;
		private int ffSizeX=800;
		private int ffSizeY=600;
		/// <summary>
		/// The form's client size, used to dock this window's right edge.
		/// </summary>
		private int SizeX=217;
		private int SizeY=108;

		/////////////////
		private bool bTimeScale=false;
		private bool bDragTime=false;
		private bool bDragApp=false;
		/// <summary>
		/// Moves the window with the left button unless a time-scale hover or drag is active. The
		/// target is clamped to the screen edges within 8 px and docked beside the tracked window,
		/// and the new position is saved to the registry on each move.
		/// </summary>
		private void FormMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e){
			//now dragging
			if (e.Button == MouseButtons.Left && bTimeScale==false && !bDragTime){
				bDragApp=true;
				Point cCur=Control.MousePosition;
				// mouse_offset from MouseDown keeps the grab point under the pointer.
				cCur.Offset(mouse_offset.X, mouse_offset.Y);
				if(cCur.X<8){
					cCur=new Point(0,cCur.Y);
				}
				if(cCur.Y<8){
					cCur=new Point(cCur.X,0);
				}
				// The bottom snap places the window 26 px above the primary screen's lower edge.
				if(cCur.Y>Screen.PrimaryScreen.Bounds.Height-26-8){
					cCur=new Point(cCur.X,Screen.PrimaryScreen.Bounds.Height-26);
				}

				if(prcFF.Length>0){
					if(cCur.Y>ffLoc.Y-6 && cCur.Y<ffLoc.Y+6){
						// Docks this window's right edge to the tracked window's left edge (iDock
						// 2), or its left edge to that window's right edge (iDock 1).
						if(cCur.X+SizeX>ffLoc.X-6 && cCur.X+SizeX<ffLoc.X+6){
							cCur=new Point((ffLoc.X-SizeX),(ffLoc.Y));
							iDock=2;
						}
						if(cCur.X>ffLoc.X+ffSizeX-6 && cCur.X<ffLoc.X+ffSizeX+6){
							cCur=new Point((ffLoc.X+ffSizeX),(ffLoc.Y));
							iDock=1;
						}
					}
				}

				this.Location = cCur;
				settingsKey.SetValue("locX",this.Location.X);
				settingsKey.SetValue("locY",this.Location.Y);
			}else{
				bDragApp=false;
			}
		}

		private void FormMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e){
			// The offset is taken on the screen, since the picture boxes share this handler.
			if(e.Button==MouseButtons.Left){
				mouse_offset=new Point(this.Location.X-Control.MousePosition.X,this.Location.Y-Control.MousePosition.Y);
				mDown=true;
			}
		}

		/// <summary>
		/// Releasing the button ends both a window drag and a time-scale drag; the picture boxes
		/// share this handler.
		/// </summary>
		private void FormMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
			mDown=false;
			bDragTime=false;
		}

		private void menuItem1_Click(object sender, System.EventArgs e){
			this.Close();
		}

		/// <summary>
		/// Toggles between fully hidden and fully shown through targetOpacity, so draw fades the
		/// window over the next ticks. The tray double-click does the same.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e){
			if(!expired){
				bMinimize=bMinimize?false:true;
				if(bMinimize){
					// Index 6 is the minimize item. The new label reaches the menu when it next
					// opens.
					ContexMenuStrings[6]="10maximize";
					targetOpacity=0;
				}else{
					ContexMenuStrings[6]="11minimize";
					targetOpacity=1;
				}
			}
		}

		public bool bMore=false;
		private bool bMinimize=false;
		private bool bTitleDspBars=false;

		private void menuItem3_Click(object sender, System.EventArgs e){
			// menu more
			bMore=bMore?false:true;
			drawReg(bMore);
		}
		
		/// <summary>
		/// Sets the window shape. Two half circles joined across the top make the title strip, and
		/// the expanded view adds the 202x82 lower panel below it. Any failure leaves the previous
		/// region in place.
		/// </summary>
		private void drawReg(bool m){
			try{
				GraphicsPath path=new GraphicsPath();
				if(m){
					// Index 5 is the more/less item. The menu's Popup applies the label.
					ContexMenuStrings[5]="12less";
					// The left arc starts at the top and sweeps 180 degrees counterclockwise to
					// the bottom; the right arc runs from the bottom back up to the top, so
					// together they outline the rounded strip.
					path.AddArc(-1,-1,26,26,-90,-180);
					path.AddArc(190,-1,27,26,90,-180);
					// libgdiplus leaves an open figure out of a region, so the strip is closed.
					path.CloseFigure();
					path.AddRectangle(new Rectangle(7,25,202,82));
				}else{
					ContexMenuStrings[5]="13more";
					path.AddArc(-1,-1,26,26,-90,-180);
					path.AddArc(190,-1,27,26,90,-180);
					path.CloseFigure();
				}
				this.Region=new Region(path);
				path.Dispose();
			}catch{}
		}
		private void FormMain_DoubleClick(object sender, System.EventArgs e){
			bMore=bMore?false:true;
			drawReg(bMore);
		}

		/// <summary>
		/// Fades the options form in from 0 unless the trial has expired.
		/// </summary>
		public void showOptions(){
			if(!expired){
				if(opt!=null){
					opt.Opacity=0;opt.TargetOpacity=1;
					opt.Show();
				}
			}
		}

		public void showStatistic(){
			if(!expired){
				if(stat!=null){
					stat.Opacity=0;stat.targetOpacity=1;
					stat.Show();
				}
			}
		}

		private void pbStat_Click(object sender, System.EventArgs e){
			showStatistic();
		}

		private void pbOptions_Click(object sender, System.EventArgs e){
			showOptions();
		}

		private void miOptions_Click(object sender, System.EventArgs e){
			showOptions();
		}

		private void miStatistic_Click(object sender, System.EventArgs e){
			showStatistic();
		}
		
		/// <summary>
		/// Handles clicks from the owner-drawn menu. Labels are reapplied first so the menu
		/// reflects any toggles, then the sender's text picks the action.
		/// </summary>
		public void advMenuClick(object obj,System.EventArgs e)
		{
			Utility.AdvMenu.AdvMenu sender=(Utility.AdvMenu.AdvMenu)obj;
			Console.WriteLine(sender.Text);
			createMenu();
			// The cases match the labels without the two-digit prefixes that the menu items carry;
			// labels that have no prefix are matched whole.
			switch(sender.Text)
			{
				case "close":
					pbClose_Click(obj,e);
					break;
				case "options":
					pbOptions_Click(obj,e);
					break;
				case "statistic":
					miStatistic_Click(obj,e);
					break;
				case "less":
					menuItem3_Click(obj,e);
					break;
				case "more":
					menuItem3_Click(obj,e);
					break;
				case "minimize":
					menuItem2_Click(obj,e);
					break;
				case "maximize":
					menuItem2_Click(obj,e);
					break;
				case "buy":
					miBuy_Click(obj,e);
					break;
				case "enter serial":
					miAuth_Click(obj,e);
					break;
				case "area (normal)":
					miTitleArea_Click(obj,e);
					break;
				case "area (time stretch)":
					miTitleArea1_Click(obj,e);
					break;
				case "area (blur out)":
					miTitleArea2_Click(obj,e);
					break;
				case "bars":
					miTitleBars_Click(obj,e);
					break;
				case "website":
					Process tmpWS=new Process();
					tmpWS.StartInfo.FileName="http://www.welronex.example/index.php?link=products";
					tmpWS.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
					tmpWS.StartInfo.UseShellExecute=true;
					tmpWS.Start();
					break;
				case "check for updates":
					Process updateProc=new Process();
					updateProc.StartInfo.FileName=Application.StartupPath+@"\io_update.exe";
					updateProc.StartInfo.Arguments="on05 "+build+" true";
					updateProc.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
					updateProc.StartInfo.UseShellExecute=false;
					updateProc.Start();
					break;
				case "forum (report bugs, post ideas, ...)":
					Process tmpF=new Process();
					tmpF.StartInfo.FileName="http://www.welronex.example/index.php?link=forum";
					tmpF.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
					tmpF.StartInfo.UseShellExecute=true;
					tmpF.Start();
					break;
				case "about welmeRo 2005":
					fAbout fAb=new fAbout();
					fAb.Show();
					break;
			}
		}
		private void FormMain_Click(object sender, System.EventArgs e){
		}

		private void menuItem5_Click(object sender, System.EventArgs e){
		}

		private void miBuy_Click(object sender, System.EventArgs e){
			Process tmpWS=new Process();
			tmpWS.StartInfo.FileName="http://www.welronex.example/index.php?link=shop";
			tmpWS.StartInfo.WindowStyle=ProcessWindowStyle.Normal;
			tmpWS.StartInfo.UseShellExecute=true;
			tmpWS.Start();
		}

		private void miAuth_Click(object sender, System.EventArgs e){
			seri.Show();
		}
		
		/// <summary>
		/// Puts the bars panel on top (true) or the area panel on top (false) by swapping the two
		/// picture box positions. It then copies images into list slots 20 to 23, which match the
		/// two-digit prefixes of the four display submenu labels.
		/// </summary>
		public void chkTitleDsp(bool val){
			if(val){
				bTitleDspBars=true;
				pbArea.Location=new Point(9,83);
				pbBar.Location=new Point(18,3);
				if(areaMode==0){
					// The source slots depend on the layout and on areaMode; in bars mode all
					// three modes use the same sources.
					imageListToolbar.Images[20]=(Image)imageListToolbar.Images[6].Clone();
					imageListToolbar.Images[21]=(Image)imageListToolbar.Images[5].Clone();
					imageListToolbar.Images[22]=(Image)imageListToolbar.Images[16].Clone();
					imageListToolbar.Images[23]=(Image)imageListToolbar.Images[18].Clone();
				}else if(areaMode==1){
					imageListToolbar.Images[20]=(Image)imageListToolbar.Images[6].Clone();
					imageListToolbar.Images[21]=(Image)imageListToolbar.Images[5].Clone();
					imageListToolbar.Images[22]=(Image)imageListToolbar.Images[16].Clone();
					imageListToolbar.Images[23]=(Image)imageListToolbar.Images[18].Clone();
				}else if(areaMode==2){
					imageListToolbar.Images[20]=(Image)imageListToolbar.Images[6].Clone();
					imageListToolbar.Images[21]=(Image)imageListToolbar.Images[5].Clone();
					imageListToolbar.Images[22]=(Image)imageListToolbar.Images[16].Clone();
					imageListToolbar.Images[23]=(Image)imageListToolbar.Images[18].Clone();
				}
			}else{
				bTitleDspBars=false;
				pbArea.Location=new Point(18,3);
				pbBar.Location=new Point(9,83);
				if(areaMode==0){
					imageListToolbar.Images[20]=(Image)imageListToolbar.Images[4].Clone();
					imageListToolbar.Images[21]=(Image)imageListToolbar.Images[7].Clone();
					imageListToolbar.Images[22]=(Image)imageListToolbar.Images[16].Clone();
					imageListToolbar.Images[23]=(Image)imageListToolbar.Images[18].Clone();
				}else if(areaMode==1){
					imageListToolbar.Images[20]=(Image)imageListToolbar.Images[4].Clone();
					imageListToolbar.Images[21]=(Image)imageListToolbar.Images[5].Clone();
					imageListToolbar.Images[22]=(Image)imageListToolbar.Images[16].Clone();
					imageListToolbar.Images[23]=(Image)imageListToolbar.Images[19].Clone();
				}else if(areaMode==2){
					imageListToolbar.Images[20]=(Image)imageListToolbar.Images[4].Clone();
					imageListToolbar.Images[21]=(Image)imageListToolbar.Images[5].Clone();
					imageListToolbar.Images[22]=(Image)imageListToolbar.Images[17].Clone();
					imageListToolbar.Images[23]=(Image)imageListToolbar.Images[18].Clone();
				}
			}
		}

		/// <summary>
		/// Each display handler sets the mode, applies the layout and stores the choice in the
		/// registry; bars mode is stored as -1.
		/// </summary>
		private void miTitleArea_Click(object sender, System.EventArgs e){
			areaMode=0;
			chkTitleDsp(false);
			settingsKey.SetValue("titleDsp",0);
		}

		private void miTitleArea1_Click(object sender, System.EventArgs e){
			areaMode=1;
			chkTitleDsp(false);
			settingsKey.SetValue("titleDsp",1);
		}

		private void miTitleArea2_Click(object sender, System.EventArgs e){
			areaMode=2;
			chkTitleDsp(false);
			settingsKey.SetValue("titleDsp",2);
		}

		private void miTitleBars_Click(object sender, System.EventArgs e){
			chkTitleDsp(true);
			settingsKey.SetValue("titleDsp",-1);
		}

		/// <summary>
		/// The three picture buttons swap between normal, hover and pressed skin images; nothing
		/// restores the normal image on mouse up, but leaving does.
		/// </summary>
		private void pbOptions_MouseLeave(object sender, System.EventArgs e){
			pbOptions.BackgroundImage=imgOptBut;
		}

		private void pbOptions_MouseEnter(object sender, System.EventArgs e){
			pbOptions.BackgroundImage=imgOptBut_over;
		}

		private void pbOptions_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e){
			pbOptions.BackgroundImage=imgOptBut_down;
		}

		private void pbStat_MouseLeave(object sender, System.EventArgs e){
			pbStat.BackgroundImage=imgOptStat;
		}

		private void pbStat_MouseEnter(object sender, System.EventArgs e){	
			pbStat.BackgroundImage=imgOptStat_over;
		}

		private void pbStat_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e){
			pbStat.BackgroundImage=imgOptStat_down;
		}

		private void pbClose_MouseEnter(object sender, System.EventArgs e){
			pbClose.BackgroundImage=imgClose_over;
		}

		private void pbClose_MouseLeave(object sender, System.EventArgs e){
			pbClose.BackgroundImage=imgClose;
		}

		private void pbClose_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e){
			pbClose.BackgroundImage=imgClose_down;
		}

		private void pbClose_Click(object sender, System.EventArgs e){
			this.Close();
		}

		Image imgOptStat;
		Image imgOptStat_over;
		Image imgOptStat_down;

		Image imgOptBut;
		Image imgOptBut_over;
		Image imgOptBut_down;

		Image imgClose;
		Image imgClose_over;
		Image imgClose_down;

		/// <summary>
		/// Same toggle as the minimize menu item, reached by double-clicking the tray icon.
		/// </summary>
		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e){
			if(!expired){
				bMinimize=bMinimize?false:true;
				if(bMinimize){
					ContexMenuStrings[6]="10maximize";
					targetOpacity=0;
				}else{
					ContexMenuStrings[6]="11minimize";
					targetOpacity=1;
				}
			}
		}

		private void notifyIcon1_Click(object sender, System.EventArgs e){
			// Converts the screen pointer into form coordinates, 10 px to the left, so the menu
			// opens at the tray click.
			if(contextMenu1!=null)contextMenu1.Show(this,new Point(Control.MousePosition.X-this.Location.X-10,Control.MousePosition.Y-this.Location.Y));
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e){
			// The toggles rewrite ContexMenuStrings; the labels reach the items here.
			createMenu();
		}

		private void miForum_Click(object sender, System.EventArgs e){

		}

		private void notifyIcon1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e){
		}
	}
}
