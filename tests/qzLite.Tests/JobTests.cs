/*
 * Drives extraction, the password prompt and the job monitor end to end through the archive
 * window's menus, as a user would. Each test builds archives in Host.Dir and starts the program
 * with Host.Start. It answers each dialog by registering a handler with Host.OnForm before the
 * click that opens that dialog. The Extract helper runs one full job and returns only once the job
 * has finished, so each assertion that follows sees the files on disk. Host.Zip gives each entry
 * its own name as its content, so a read-back shows which entry was written.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Cake3;
using ICSharpCode.SharpZipLib.Zip;
using qzLite.Controls;
using Xunit;

namespace qzLite.Tests
{
	/// <summary>Extract, add, password and the monitor, from the window's menus.</summary>
	public class JobTests
	{
		/// <summary>Extract1 in the window, the panel set up by setup, then the dialog's Extract (dest null: the default, the archive's folder).</summary>
		static void Extract(CoreFormQZL form, Main_sc main, string dest, Action<ExtractPanel> setup)
		{
			Host.OnForm("Extract_sc", delegate(Form f) {
				ExtractPanel panel = Host.Field<ExtractPanel>(f, "extractPanel");
				if (dest != null) panel.ExtractPath = dest;
				setup(panel);
				Host.Click(panel, "bExtract");
			});
			Host.Click(main, "Extract1");
			Host.Wait(delegate { return form.CTQ.Count == 0; });
			Host.Pump();
		}

		/// <summary>
		/// Reads a file relative to Host.Dir; with Host.Zip's contents this returns the entry's own
		/// name, for example "dir/x.txt".
		/// </summary>
		static string Read(string file)
		{
			return File.ReadAllText(Path.Combine(Host.Dir, file));
		}

		[Fact]
		public void ExtractHonoursFolderNamesSelectionAndFilter()
		{
			Host.Run(delegate {
				string zip = Host.Zip("a.zip", "dir/", "dir/x.txt", "dir/y.bin", "z.txt");
				CoreFormQZL form = Host.Start(null, zip);
				Main_sc main = form.MainScreenList[0];
				// With the default destination, files land next to a.zip and keep their folder, so
				// dir/x.txt is read back from Host.Dir/dir.
				Extract(form, main, null, delegate { });
				Assert.Equal("dir/x.txt", Read("dir/x.txt"));
				Assert.True(File.Exists(Host.Dir + "/z.txt"));
				Assert.Equal("Ready.", form.CoreTrayIcon.Text);

				// With folder names off, dir/y.bin is written straight into flat, and the folder
				// just used becomes the first entry of ExtractMRUList.
				Extract(form, main, Host.Dir + "/flat", delegate(ExtractPanel p) { p.UseFolderNames = false; });
				Assert.Equal("dir/y.bin", Read("flat/y.bin"));
				Assert.Equal(Host.Dir + "/flat", form.ExtractMRUList[0]);

				ListView list = Host.Field<ListView>(main, "lvArchive");
				// Items[3] is z.txt among the four entries, so only that file may appear anywhere
				// under sel.
				list.Items[3].Selected = true;
				Extract(form, main, Host.Dir + "/sel", delegate { });
				Assert.Equal(new[] { Host.Dir + "/sel/z.txt" }, Directory.GetFiles(Host.Dir + "/sel", "*", SearchOption.AllDirectories));

				// "Match Filter" asks for the masks; "*.txt" takes the text files only.
				list.Items[3].Selected = false;
				// Extract mode index 2 brings up a plain "Form" asking for masks, so its answer
				// must be registered before the job starts.
				Host.OnForm("Form", delegate(Form f) { f.Controls[1].Text = "*.txt"; ((Button)f.AcceptButton).PerformClick(); });
				Extract(form, main, Host.Dir + "/txt", delegate(ExtractPanel p) { Host.Field<ToolStripComboBox>(p, "opt_ExtractMode").SelectedIndex = 2; });
				Assert.True(File.Exists(Host.Dir + "/txt/dir/x.txt"));
				Assert.True(File.Exists(Host.Dir + "/txt/z.txt"));
				Assert.False(File.Exists(Host.Dir + "/txt/dir/y.bin"));
			});
		}

		[Fact]
		public void SecondExtractionFollowsTheOverwriteMode()
		{
			Host.Run(delegate {
				string zip = Host.Zip("a.zip", "z.txt");
				CoreFormQZL form = Host.Start(null, zip);
				Main_sc main = form.MainScreenList[0];
				string dest = Host.Dir + "/out", file = dest + "/z.txt";
				Extract(form, main, dest, delegate { });
				// Each round writes "old" over the extracted file first, so the content afterwards
				// shows whether the mode kept it or replaced it with the entry's text "z.txt".
				Action<ExtractOptions.overwriteMode> again = delegate(ExtractOptions.overwriteMode mode) {
					File.WriteAllText(file, "old");
					Extract(form, main, dest, delegate(ExtractPanel p) { p.OverwriteMode = mode; });
				};
				again(ExtractOptions.overwriteMode.OverwriteSkip);
				Assert.Equal("old", File.ReadAllText(file));
				again(ExtractOptions.overwriteMode.OverwriteAlwayOverwrite);
				Assert.Equal("z.txt", File.ReadAllText(file));
				// In rename mode the new entry takes the name z.txt and the earlier content is
				// kept as "z (1).txt".
				again(ExtractOptions.overwriteMode.OverwriteRename);
				Assert.Equal("z.txt", File.ReadAllText(file));
				Assert.Equal("old", File.ReadAllText(dest + "/z (1).txt"));

				// Compare overwrites only an older file.
				again(ExtractOptions.overwriteMode.OverwriteCompare);
				// The file was just written, so it is newer than the entry and Compare keeps it;
				// backdating it to 2000 makes the entry newer, and the next run replaces it.
				Assert.Equal("old", File.ReadAllText(file));
				File.SetLastWriteTime(file, new DateTime(2000, 1, 1));
				Extract(form, main, dest, delegate(ExtractPanel p) { p.OverwriteMode = ExtractOptions.overwriteMode.OverwriteCompare; });
				Assert.Equal("z.txt", File.ReadAllText(file));

				// The Ask prompt is answered with the button at Controls[1], which leaves the
				// existing file as it was.
				Host.OnForm("MessageBoxForm", delegate(Form f) { ((Button)f.Controls[1]).PerformClick(); });
				again(ExtractOptions.overwriteMode.OverwriteAsk);
				Assert.Equal("old", File.ReadAllText(file));
			});
		}

		[Fact]
		public void SavedProfileComesBackAfterARestart()
		{
			Host.Run(delegate {
				string zip = Host.Zip("a.zip", "z.txt");
				CoreFormQZL form = Host.Start(null, zip);
				// Clicking opt_newprofile asks for a name in a plain "Form"; the answer "keep"
				// names the saved profile.
				Host.OnForm("Form", delegate(Form f) { f.Controls[1].Text = "keep"; ((Button)f.AcceptButton).PerformClick(); });
				Extract(form, form.MainScreenList[0], Host.Dir + "/out", delegate(ExtractPanel p) {
					p.OverwriteMode = ExtractOptions.overwriteMode.OverwriteSkip;
					p.UseFolderNames = false;
					Host.Click(p, "opt_newprofile");
				});
				// Disposing the form and starting a new one checks that the profile survived
				// outside the process's memory.
				form.Dispose();

				form = Host.Start(null, zip);
				// The assertions run inside the dialog's handler, while the panel is shown, and
				// bCancel then closes it without extracting.
				Host.OnForm("Extract_sc", delegate(Form f) {
					ExtractPanel panel = Host.Field<ExtractPanel>(f, "extractPanel");
					ToolStripComboBox profiles = Host.Field<ToolStripComboBox>(panel, "opt_Profiles");
					Assert.Equal("keep", profiles.Items[0]);
					profiles.SelectedIndex = 0;
					Assert.Equal(ExtractOptions.overwriteMode.OverwriteSkip, panel.OverwriteMode);
					Assert.False(panel.UseFolderNames);
					Host.Click(panel, "bCancel");
				});
				Host.Click(form.MainScreenList[0], "Extract1");
			});
		}

		/// <summary>
		/// Writes a ZIP with one entry, s.txt, encrypted with the password "pw" and holding two
		/// bytes, which the tests read back as "AB". The name can be changed so a test can pick the
		/// archive's file name.
		/// </summary>
		static string Encrypted(string name = "secret.zip")
		{
			string file = Path.Combine(Host.Dir, name);
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(file))) {
				zip.Password = "pw";
				zip.PutNextEntry(new ZipEntry("s.txt"));
				zip.Write(new byte[] { 65, 66 }, 0, 2);
			}
			return file;
		}

		[Fact]
		public void EncryptedEntryAsksForThePassword()
		{
			Host.Run(delegate {
				CoreFormQZL form = Host.Start(null, Encrypted());
				Main_sc main = form.MainScreenList[0];
				Host.OnForm("Password_sc", delegate(Form f) { Host.Field<TextBox>(f, "tbPassword").Text = "pw"; Host.Click(f, "bOk"); });
				Extract(form, main, Host.Dir + "/ok", delegate { });
				Assert.Equal("AB", Read("ok/s.txt"));

				// Cancelling the password prompt ends the job with nothing written under cancel.
				Host.OnForm("Password_sc", delegate(Form f) { Host.Click(f, "bCancel"); });
				Extract(form, main, Host.Dir + "/cancel", delegate { });
				Assert.False(File.Exists(Host.Dir + "/cancel/s.txt"));

				// A wrong password ends the job with a message that names the entry.
				string shown = null;
				Host.OnForm("Password_sc", delegate(Form f) { Host.Field<TextBox>(f, "tbPassword").Text = "no"; Host.Click(f, "bOk"); });
				Host.OnForm("MessageBoxForm", delegate(Form f) { shown = Host.Field<string>(f, "msgbox_text"); f.Close(); });
				Extract(form, main, Host.Dir + "/wrong", delegate { });
				// The message may appear after Extract returns, so the test waits for the handler
				// to capture its text before asserting on it.
				Host.Wait(delegate { return shown != null; });
				Assert.Contains("s.txt: the password is wrong.", shown);
				Assert.False(File.Exists(Host.Dir + "/wrong/s.txt"));
			});
		}

		[Fact]
		public void MonitorListsTheQueuedJobsAndComesBackAfterClosing()
		{
			Host.Run(delegate {
				// A name too long for the tray text (63 characters at most) is cut to fit.
				string name = new string('s', 60) + ".zip";
				CoreFormQZL form = Host.Start(null, Encrypted(name));
				string listed = null;
				// The job waits on the password prompt, so it is still queued here.
				Host.OnForm("Password_sc", delegate(Form f) {
					form.ShowMonitorWindow(true);
					ListView queue = Host.Field<ListView>(CoreFormQZL.MonitorForm, "lvQueue");
					listed = queue.Items[0].Text + " " + queue.Items[0].SubItems[1].Text;
					Assert.Equal(name.Substring(0, 53) + " \r\nExtract", form.CoreTrayIcon.Text);
					Host.Click(f, "bCancel");
				});
				Extract(form, form.MainScreenList[0], Host.Dir + "/out", delegate { });
				// A queue row reads as the job's kind followed by the archive's full path.
				Assert.Equal("Extract " + Path.Combine(Host.Dir, name), listed);
				Assert.Empty(Host.Field<ListView>(CoreFormQZL.MonitorForm, "lvQueue").Items);

				// Closing the monitor only hides it, since it is still reachable and ShowAllWindow
				// makes it visible again.
				CoreFormQZL.MonitorForm.Close();
				Assert.False(CoreFormQZL.MonitorForm.Visible);
				form.ShowAllWindow();
				Assert.True(CoreFormQZL.MonitorForm.Visible);
			});
		}
	}
}
