using System;
using System.Diagnostics;

namespace midetec
{
	/// <summary>
	/// Lists the system's network adapters and samples the one being watched once a second.
	/// </summary>
	public class NetworkMonitor
	{
		private NetworkAdapter[] adapters;
		private NetworkAdapter watched=null;
		private System.Timers.Timer timer;

		public NetworkMonitor(){
			PerformanceCounterCategory category=new PerformanceCounterCategory("Network Interface");
			string[] names=category.GetInstanceNames();
			adapters=new NetworkAdapter[names.Length];
			for(int i=0;i<names.Length;i++){
				adapters[i]=new NetworkAdapter(names[i]);
			}
			timer=new System.Timers.Timer(1000);
			timer.Elapsed+=new System.Timers.ElapsedEventHandler(timer_Elapsed);
		}

		public NetworkAdapter[] Adapters{
			get{return adapters;}
		}

		/// <summary>
		/// Watches this adapter in place of the one before. The counters' first values only seed
		/// them, so the speeds start at the next second.
		/// </summary>
		public void StartMonitoring(NetworkAdapter adapter){
			// The timer's ticks come on another thread; the lock keeps a tick from sampling an
			// adapter while the watch changes.
			lock(this){
				if(watched!=null){
					watched.dlSpeed=0;
					watched.upSpeed=0;
				}
				if(adapter.dlCounter==null){
					adapter.dlCounter=new PerformanceCounter("Network Interface","Bytes Received/sec",adapter.name);
					adapter.upCounter=new PerformanceCounter("Network Interface","Bytes Sent/sec",adapter.name);
				}
				adapter.dlCounter.NextValue();
				adapter.upCounter.NextValue();
				watched=adapter;
				timer.Start();
			}
		}

		private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e){
			lock(this){
				watched.dlSpeed=watched.dlCounter.NextValue();
				watched.upSpeed=watched.upCounter.NextValue();
			}
		}
	}
}
