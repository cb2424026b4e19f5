// Stand-in for the Common library's Windows version detection (the real library is not
// available). This machine stands in for a current Windows: WinVista, unless QZLITE_WIN9X=1
// emulates Windows 9x (Win98).
using System;

namespace Common
{
	public enum OSVersion { Win95, Win98, WinME, WinNT4, Win2000, WinXP, WinVista }

	public class OperatingSystemVersion
	{
		public OSVersion OSVersion {
			get { return Environment.GetEnvironmentVariable("QZLITE_WIN9X") == "1" ? OSVersion.Win98 : OSVersion.WinVista; }
		}
	}
}
