/*
 * Covers the program's life cycle: a first start with or without an archive, a second process
 * handing its archive to a running one, tray mode, and the state written when the last window
 * closes. Most tests run in-process through Host.Start. The second-launch test starts real copies
 * of qzLite3.exe under mono.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Cake3;
using Xunit;

namespace qzLite.Tests
{
	/// <summary>Start, second launch, tray mode and exit.</summary>
	public class StartTests
	{
		[Fact]
		public void StartWithoutArgumentShowsAnEmptyWindowAndWithOneOpensTheArchive()
		{
			Host.Run(delegate {
				CoreFormQZL form = Host.Start(null);
				Assert.Single(form.MainScreenList);
				// With no argument there is still exactly one window, and its ArchiveName is the
				// empty string.
				Assert.Equal("", form.MainScreenList[0].ArchiveName);
				Assert.True(form.MainScreenList[0].Visible);
				form.Dispose();

				string zip = Host.Zip("a.zip", "a.txt");
				form = Host.Start(null, zip);
				Assert.Single(form.MainScreenList);
				Assert.Equal(zip, form.MainScreenList[0].ArchiveName);
			});
		}

		/// <summary>
		/// Starts qzLite3.exe under mono with the archive path as its argument. UseShellExecute
		/// must be false for the EnvironmentVariables settings to apply.
		/// </summary>
		static Process Launch(string tmp, string arg)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Utils.GetProgramPath(), "qzLite3.exe") + "\" " + arg);
			info.UseShellExecute = false;
			// The IPC socket lives in TMPDIR, so these copies do not meet the test host's own.
			info.EnvironmentVariables["TMPDIR"] = tmp;
			// The config folder is moved as well, so the launched copies neither read nor write
			// the user's real settings.
			info.EnvironmentVariables["XDG_CONFIG_HOME"] = tmp;
			return Process.Start(info);
		}

		[Fact]
		public void SecondLaunchHandsItsArchiveToTheRunningCopyAndExits()
		{
			Host.Run(delegate {
				string a = Host.Zip("first.zip", "a.txt"), b = Host.Zip("second.zip", "b.txt");
				Process first = Launch(Host.Dir, a);
				try {
					Host.Wait(delegate { return Win32.FindWindow(null, "first.zip - qzLite3") != IntPtr.Zero; });
					// The running copy starts its IPC server after its first window.
					Host.Wait(delegate { return File.Exists(Path.Combine(Host.Dir, "qzServer")); });
					Process second = Launch(Host.Dir, b);
					// The second copy must exit within 20 seconds, and second.zip must then appear
					// as a window of the first copy, which is still running.
					Assert.True(second.WaitForExit(20000));
					Host.Wait(delegate { return Win32.FindWindow(null, "second.zip - qzLite3") != IntPtr.Zero; });
					Assert.False(first.HasExited);
				} finally {
					// The first copy is killed in all cases, so a failed assertion leaves no
					// process behind.
					first.Kill();
				}
			});
		}

		[Fact]
		public void TrayModeKeepsTheProgramWhenTheLastWindowCloses()
		{
			Host.Run(delegate {
				// Tray mode set and kept through the tray's Exit, which hides the icon on the way out.
				CoreFormQZL form = Host.Start(null);
				form.TrayMode = true;
				// Exit from the menu disposes the form even in tray mode and hides the icon, yet
				// TrayMode=1 is still written to the ini.
				Host.Click(form, "Exit1");
				Assert.True(form.IsDisposed);
				Assert.False(form.CoreTrayIcon.Visible);
				Assert.Contains("TrayMode=1", File.ReadAllText(Host.Ini));

				form = Host.Start(null);
				Assert.True(form.TrayMode);
				Assert.True(form.CoreTrayIcon.Visible);
				// In tray mode, closing the only window leaves MainScreenList empty while the form
				// stays alive.
				form.MainScreenList[0].Close();
				Host.Pump();
				Assert.Empty(form.MainScreenList);
				Assert.False(form.IsDisposed);

				form.TrayMode = false;
				Assert.False(form.CoreTrayIcon.Visible);
			});
		}

		[Fact]
		public void ClosingTheLastWindowWritesTheIniAndRemovesTheTempFolder()
		{
			Host.Run(delegate {
				// The qzTemp folder under the temp path is created first, so its removal on close
				// shows the RemoveTempFile setting at work.
				string temp = Utils.GetTempPath() + "qzTemp";
				Directory.CreateDirectory(temp);
				string zip = Host.Zip("a.zip", "a.txt");
				CoreFormQZL form = Host.Start(null, zip);
				form.RemoveTempFile = true;
				// Closing the last window without tray mode disposes the form and writes the
				// recent list and TrayMode=0 to the ini.
				form.MainScreenList[0].Close();
				Host.Pump();
				Assert.True(form.IsDisposed);
				string ini = File.ReadAllText(Host.Ini);
				Assert.Contains("MRU0=" + zip, ini);
				Assert.Contains("TrayMode=0", ini);
				Assert.False(Directory.Exists(temp));
			});
		}
	}
}
