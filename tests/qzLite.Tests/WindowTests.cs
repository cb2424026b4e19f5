/*
 * Checks the archive window: listing an archive's entries, the recent-archives list and its menu,
 * bookmarks loaded from the ini, the Windows menu, and menu images cut from a toolbar skin.
 * Windows are opened through CoreFormQZL.NewMainWindow or Main_sc.Open. State is read back from
 * MainScreenList, MRU and menu items found by field name through Host.Field.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cake3;
using Xunit;

namespace qzLite.Tests
{
	/// <summary>The archive window, its menus and skin.</summary>
	public class WindowTests
	{
		[Fact]
		public void OpeningListsEntriesAndBringsAnOpenArchiveToTheFront()
		{
			Host.Run(delegate {
				string a = Host.Zip("a.zip", "dir/", "dir/x.txt", "y.txt"), b = Host.Zip("b.zip", "b.txt");
				CoreFormQZL form = Host.Start(null, a);
				Main_sc main = form.MainScreenList[0];
				// The folder entry counts as a row of its own, so dir/, dir/x.txt and y.txt give
				// three rows.
				Assert.Equal(3, Host.Field<ListView>(main, "lvArchive").Items.Count);
				Assert.Equal("a.zip - qzLite3", main.Text);

				form.NewMainWindow(b);
				// Asking for a again reuses its window, so the count stays at two and MRU stays b
				// before a.
				form.NewMainWindow(a);
				Assert.Equal(2, form.MainScreenList.Count);
				Assert.Equal(new ArrayList { b, a }, form.MRU);

				// The window's recent list follows, newest first, and a click opens its archive.
				ToolStripMenuItem open1 = Host.Field<ToolStripMenuItem>(main, "Open1");
				// The recent archives start at the third item of Open1's drop-down; each item's
				// Tag holds the full archive path.
				Assert.Equal(b, open1.DropDownItems[2].Tag);
				Assert.Equal(a, open1.DropDownItems[3].Tag);
			});
		}

		[Fact]
		public void RecentListKeepsTenArchivesWithoutDuplicates()
		{
			Host.Run(delegate {
				CoreFormQZL form = Host.Start(null);
				Main_sc main = form.MainScreenList[0];
				string first = Host.Zip("first.zip", "x");
				main.Open(first, "");
				// Opening first and then 0.zip to 10.zip makes twelve distinct archives. The list
				// is capped at ten, newest first, so it holds 10.zip down to 1.zip. Reopening
				// first moves it to the front and drops 1.zip, leaving first, 10.zip, 9.zip and so
				// on down to 2.zip.
				for (int i = 0; i < 11; i++) main.Open(Host.Zip(i + ".zip", "x"), "");
				main.Open(first, "");
				Assert.Equal(10, form.MRU.Count);
				Assert.Equal(first, form.MRU[0]);
				Assert.Equal(Path.Combine(Host.Dir, "10.zip"), form.MRU[1]);
				Assert.DoesNotContain(Path.Combine(Host.Dir, "1.zip"), form.MRU.ToArray());
			});
		}

		[Fact]
		public void NotAnArchiveGivesAMessageAndAnEmptyWindow()
		{
			Host.Run(delegate {
				string bad = Path.Combine(Host.Dir, "text.zip");
				File.WriteAllText(bad, "not a zip");
				CoreFormQZL form = Host.Start(null);
				bool told = false;
				// The handler closes the message box, so Open returns; the window stays empty and
				// the bad file is not added to MRU.
				Host.OnForm("MessageBoxForm", delegate(Form f) { told = true; f.Close(); });
				form.MainScreenList[0].Open(bad, "");
				Assert.True(told);
				Assert.Equal("", form.MainScreenList[0].ArchiveName);
				Assert.Empty(form.MRU);
			});
		}

		[Fact]
		public void BookmarkFromTheIniOpensItsArchive()
		{
			Host.Run(delegate {
				string a = Host.Zip("a.zip", "a.txt");
				// The archive line after the folder line becomes the first item of the Work
				// drop-down, and clicking it opens a second window.
				CoreFormQZL form = Host.Start("[Bookmarks]\nBookmark0=0|Work|\nBookmark1=1|My archive|" + a + "\n");
				ToolStripMenuItem bookmarks = Host.Field<ToolStripMenuItem>(form.MainScreenList[0], "Bookmarks1");
				ToolStripMenuItem folder = (ToolStripMenuItem)bookmarks.DropDownItems[0];
				Assert.Equal("Work", folder.Text);
				folder.DropDownItems[0].PerformClick();
				Assert.Equal(2, form.MainScreenList.Count);
				Assert.Equal(a, form.MainScreenList[1].ArchiveName);
			});
		}

		[Fact]
		public void WindowsMenuListsTheWindowsAndSwitches()
		{
			Host.Run(delegate {
				string a = Host.Zip("a.zip", "a.txt");
				CoreFormQZL form = Host.Start(null, a);
				form.NewMainWindow();
				ToolStripMenuItem windows = new ToolStripMenuItem();
				form.PrepareWindowDropDown(windows);
				// The drop-down has one leading item followed by a line per window, and an empty
				// window shows as "=Empty=  ".
				Assert.Equal(3, windows.DropDownItems.Count);
				Assert.Equal("a.zip", windows.DropDownItems[1].Text);
				Assert.Equal("=Empty=  ", windows.DropDownItems[2].Text);

				form.MainScreenList[0].WindowState = FormWindowState.Minimized;
				// Clicking a window's item restores it from minimized to Normal.
				windows.DropDownItems[1].PerformClick();
				Assert.Equal(FormWindowState.Normal, form.MainScreenList[0].WindowState);
			});
		}

		[Fact]
		public void MenuImagesFollowTheToolbarSkin()
		{
			Host.Run(delegate {
				string skins = Utils.GetProgramPath() + "Skins/";
				// A 60-by-10 strip with only its second 10-pixel cell red: Add1's image must be
				// that red cell, 10 pixels high, while Open1's image is not red.
				using (Bitmap b = new Bitmap(60, 10)) {
					using (Graphics g = Graphics.FromImage(b)) g.FillRectangle(Brushes.Red, 10, 0, 10, 10);
					b.Save(skins + "Red.bmp");
				}
				try {
					CoreFormQZL form = Host.Start(null);
					Main_sc main = form.MainScreenList[0];
					// Before the skin changes, Open1 carries a 24-pixel-wide image.
					Assert.Equal(24, Host.Field<ToolStripMenuItem>(main, "Open1").Image.Width);
					form.ToolbarSkin = "Red";
					form.FireUIUpdate();
					Bitmap add = (Bitmap)Host.Field<ToolStripMenuItem>(main, "Add1").Image;
					Assert.Equal(10, add.Height);
					Assert.Equal(Color.Red.ToArgb(), add.GetPixel(5, 5).ToArgb());
					Assert.NotEqual(Color.Red.ToArgb(), ((Bitmap)Host.Field<ToolStripMenuItem>(main, "Open1").Image).GetPixel(5, 5).ToArgb());
				} finally {
					// The test skin is always deleted, so the program's Skins folder is left as it
					// was.
					File.Delete(skins + "Red.bmp");
				}
			});
		}
	}
}
