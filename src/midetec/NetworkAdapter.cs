using System;
using System.Diagnostics;

namespace midetec
{
	/// <summary>
	/// One instance of the "Network Interface" counters. Its speeds are set by the NetworkMonitor
	/// that watches it.
	/// </summary>
	public class NetworkAdapter
	{
		public string name;
		internal PerformanceCounter dlCounter;
		internal PerformanceCounter upCounter;
		internal double dlSpeed=0;
		internal double upSpeed=0;

		public NetworkAdapter(string name){
			this.name=name;
		}

		/// <summary>
		/// Kilobytes received per second over the monitor's last interval.
		/// </summary>
		public double DownloadSpeedKbps{
			get{return dlSpeed/1024;}
		}

		/// <summary>
		/// Kilobytes sent per second over the monitor's last interval.
		/// </summary>
		public double UploadSpeedKbps{
			get{return upSpeed/1024;}
		}

		/// <summary>
		/// The options window lists adapters by name.
		/// </summary>
		public override string ToString(){
			return name;
		}
	}
}
