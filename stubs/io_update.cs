// Stand-in for the maker's live updater, which FormMain starts as io_update.exe with
// "on05 <build> false" at every start and "on05 <build> true" from the menu's "check for updates".
// It makes no network request: with false it ends at once, with true it tells the user that no
// update service can be reached from here.
using System.Reflection;
using System.Windows.Forms;

[assembly: AssemblyTitle("welroNex live update")]

class io_update
{
	static void Main(string[] args)
	{
		if(args.Length>2 && args[2]=="true"){
			MessageBox.Show("No update service can be reached from here.","live update");
		}
	}
}
