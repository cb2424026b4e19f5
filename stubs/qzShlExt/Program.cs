// Stand-in for qzShlExt.exe, the shell-integration helper (the real one is not available). It
// records the shell state as DWORD values under HKEY_CURRENT_USER\Software\qzLite3\Shell (under
// Mono, Mono's own registry), where qzUtils reads it, and copies an imported skin into the Skins
// folder beside itself. Exit code 0 on success, 1 on bad arguments or a failed import.
using System;
using System.IO;
using Microsoft.Win32;

namespace qzShlExt
{
	static class Program
	{
		static int Main(string[] args)
		{
			try {
				if (args.Length == 2 && args[0].ToLowerInvariant() == "/importskin") {
					string skins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins");
					string file = args[1].Replace('\\', Path.DirectorySeparatorChar);
					Directory.CreateDirectory(skins);
					File.Copy(file, Path.Combine(skins, Path.GetFileName(file)), true);
					return 0;
				}
				string name;
				int value = 1;
				switch (string.Join(" ", args).ToLowerInvariant()) {
				case "/unassociate": value = 0; goto case "/associate";
				case "/associate": name = "Associate"; break;
				case "/unreg contmenu": value = 0; goto case "/reg contmenu";
				case "/reg contmenu": name = "ContextMenu"; break;
				case "/unreg arcprev": value = 0; goto case "/reg arcprev";
				case "/reg arcprev": name = "PreviewHandlers"; break;
				default:
					Console.Error.WriteLine("Usage: qzShlExt /associate | /unassociate | /reg contmenu | /unreg contmenu | /reg arcprev | /unreg arcprev | /importskin \"file\"");
					return 1;
				}
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\qzLite3\Shell"))
					key.SetValue(name, value, RegistryValueKind.DWord);
				return 0;
			} catch (Exception e) {
				Console.Error.WriteLine(e.Message);
				return 1;
			}
		}
	}
}
