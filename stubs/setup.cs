// Stand-in for the installer: it creates HKEY_CURRENT_USER\Software\io\on05, which FormMain
// opens at every start, with an empty serial "sn" (unregistered), and nothing else.
using Microsoft.Win32;

class setup
{
	static void Main()
	{
		RegistryKey key=Registry.CurrentUser.CreateSubKey(@"Software\io\on05");
		if(key.GetValue("sn")==null){
			key.SetValue("sn","");
		}
		key.Close();
	}
}
