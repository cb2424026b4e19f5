// Stand-in for the Cake3 library's Win32 helpers. This machine stands in for a current Windows:
// isXPUp() is true unless QZLITE_WIN9X=1 emulates Windows 9x. FindWindow looks the title up
// among the X11 windows of the display that Mono's Windows Forms draws on.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Cake3
{
	public static class Win32
	{
		public static bool isXPUp()
		{
			return Environment.GetEnvironmentVariable("QZLITE_WIN9X") != "1";
		}

		/// <summary>
		/// Another running copy of this program, or null. Under Mono another managed program shows as
		/// the runtime (mono-sgen), so a copy is told by the assembly named on its command line.
		/// </summary>
		public static Process RunningInstance()
		{
			Process current = Process.GetCurrentProcess();
			string program = Path.GetFileName(Assembly.GetEntryAssembly().Location);
			foreach (Process p in Process.GetProcesses()) {
				if (p.Id == current.Id) continue;
				try {
					if ((p.ProcessName == current.ProcessName || p.ProcessName.StartsWith("mono")) && CommandLine(p).IndexOf(program, StringComparison.OrdinalIgnoreCase) >= 0)
						return p;
				} catch (Exception) {
				}
			}
			return null;
		}

		static string CommandLine(Process p)
		{
			string file = "/proc/" + p.Id + "/cmdline";
			if (File.Exists(file)) return File.ReadAllText(file).Replace('\0', ' ');
			return p.MainModule.FileName;
		}

		[DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);
		[DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
		[DllImport("libX11")] static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
		[DllImport("libX11")] static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
		[DllImport("libX11")] static extern int XFree(IntPtr data);

		/// <summary>A window whose title is windowName (className is not looked at), or zero.</summary>
		public static IntPtr FindWindow(string className, string windowName)
		{
			IntPtr display;
			try {
				display = XOpenDisplay(IntPtr.Zero);
			} catch (Exception) {
				return IntPtr.Zero;
			}
			if (display == IntPtr.Zero) return IntPtr.Zero;
			try {
				return Find(display, XDefaultRootWindow(display), windowName);
			} finally {
				XCloseDisplay(display);
			}
		}

		static IntPtr Find(IntPtr display, IntPtr window, string title)
		{
			IntPtr name;
			if (XFetchName(display, window, out name) != 0 && name != IntPtr.Zero) {
				string text = Marshal.PtrToStringAnsi(name);
				XFree(name);
				if (text == title) return window;
			}
			IntPtr root, parent, children;
			int count;
			if (XQueryTree(display, window, out root, out parent, out children, out count) == 0) return IntPtr.Zero;
			try {
				for (int i = 0; i < count; i++) {
					IntPtr found = Find(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), title);
					if (found != IntPtr.Zero) return found;
				}
			} finally {
				if (children != IntPtr.Zero) XFree(children);
			}
			return IntPtr.Zero;
		}
	}
}
