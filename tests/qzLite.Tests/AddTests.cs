/*
 * Drives the Add dialog end to end through Host. Each test runs inside Host.Run, which gives it a
 * fresh scratch Dir, and Files builds the source tree there. Add arms a handler for the modal
 * Add_sc dialog before clicking Add1, then pumps until form.CTQ is empty, so the archive listing
 * is current when Entries reads it. The tests cover making a new archive through the save dialog,
 * replacing an entry, the picker used when the stubs emulate Windows 9x, and FileList's relative
 * paths.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ExplorerControls;
using qzLite.Controls;
using Xunit;

namespace qzLite.Tests
{
	/// <summary>Adding files to a new or an existing archive.</summary>
	public class AddTests
	{
		/// <summary>Add1 in the window; in the dialog, the named items of folder are picked and added, then OK.</summary>
		static void Add(CoreFormQZL form, Main_sc main, string folder, params string[] names)
		{
			// The handler must be armed before Add1 is clicked: the click opens the dialog modally
			// and returns only once it closes, and the timer polls from inside that modal loop.
			Host.OnForm("Add_sc", delegate(Form f) {
				FilePickerAbstract picker = Host.Field<FilePickerAbstract>(f, "picker");
				// FilePicker shows the folder through ExpCombo and ExpList; the other picker takes
				// a typed folder and lists it in its own FileList.
				if (picker is FilePicker) {
					Host.Field<ExpCombo>(picker, "TreeCombo").SelectFolder(folder);
					foreach (ListViewItem item in Host.Field<ExpList>(picker, "FileList").Items)
						item.Selected = Array.IndexOf(names, item.Text) >= 0;
				} else {
					Host.Field<TextBox>(picker, "DirectoryBox").Text = folder;
					foreach (ListViewItem item in Host.Field<FileList>(picker, "FileList").ListView.Items)
						item.Selected = Array.IndexOf(names, item.Text) >= 0;
				}
				Host.Click(f, "bAdd");
				Host.Click(f, "bOk");
			});
			Host.Click(main, "Add1");
			Host.Wait(delegate { return form.CTQ.Count == 0; });
			Host.Pump();
		}

		static string[] Entries(Main_sc main)
		{
			ListView list = Host.Field<ListView>(main, "lvArchive");
			string[] names = new string[list.Items.Count];
			for (int i = 0; i < names.Length; i++) names[i] = list.Items[i].Text;
			// Sorted so the asserts do not depend on the listing's order.
			Array.Sort(names);
			return names;
		}

		static void Files()
		{
			Directory.CreateDirectory(Host.Dir + "/src/folder/deep");
			File.WriteAllText(Host.Dir + "/src/one.txt", "1");
			File.WriteAllText(Host.Dir + "/src/two.txt", "2");
			File.WriteAllText(Host.Dir + "/src/folder/deep/three.txt", "3");
		}

		[Fact]
		public void AddInAnEmptyWindowMakesANewArchiveAndAddingAgainReplaces()
		{
			Host.Run(delegate {
				Files();
				string zip = Host.Dir + "/new.zip";
				CoreFormQZL form = Host.Start("[Main]\nDefaultNewArchiveExtension=0\n");
				Main_sc main = form.MainScreenList[0];
				int index = 0;
				Host.OnForm("DialogForm", delegate(Form f) {
					object dialog = Host.Field<object>(f, "owner");
					// FilterIndex is 1-based, so DefaultNewArchiveExtension=0 is expected to show
					// as index 1.
					index = ((SaveFileDialog)dialog).FilterIndex;
					Host.Field<ComboBox>(dialog, "fileNameComboBox").Text = zip;
					Host.Click(dialog, "openSaveButton");
				});
				Add(form, main, Host.Dir + "/src", "one.txt", "two.txt", "folder");
				Assert.Equal(1, index);
				Assert.Equal(zip, main.ArchiveName);
				Assert.Equal(new[] { "folder/", "folder/deep/", "folder/deep/three.txt", "one.txt", "two.txt" }, Entries(main));

				File.WriteAllText(Host.Dir + "/src/one.txt", "new one");
				Add(form, main, Host.Dir + "/src", "one.txt");
				// Still five entries: one.txt is replaced rather than added a second time.
				Assert.Equal(5, Entries(main).Length);
				// The size column (SubItems[1]) shows 7, the length of "new one".
				Assert.Equal("new one".Length.ToString(), Host.Field<ListView>(main, "lvArchive").FindItemWithText("one.txt").SubItems[1].Text);
			});
		}

		[Fact]
		public void Windows9xPickerAddsIntoAnExistingArchive()
		{
			// Makes the stub OperatingSystemVersion and Win32 report Windows 9x. It is cleared in
			// finally so that later tests see a current Windows.
			Environment.SetEnvironmentVariable("QZLITE_WIN9X", "1");
			try {
				Host.Run(delegate {
					Files();
					CoreFormQZL form = Host.Start(null, Host.Zip("a.zip", "a.txt"));
					Add(form, form.MainScreenList[0], Host.Dir + "/src/folder", "deep");
					// Picking deep in src/folder stores it relative to src/folder, so its entries
					// start at deep/.
					Assert.Equal(new[] { "a.txt", "deep/", "deep/three.txt" }, Entries(form.MainScreenList[0]));
				});
			} finally {
				Environment.SetEnvironmentVariable("QZLITE_WIN9X", null);
			}
		}

		[Fact]
		public void FileListStoresItemsRelativeToTheirCommonFolder()
		{
			Host.Run(delegate {
				Files();
				FileList list = new FileList();
				list.AddFile(Host.Dir + "/src/folder/deep/three.txt");
				list.AddFolder(Host.Dir + "/src/folder/deep");
				// The common folder of three.txt and deep is src/folder/, with a trailing slash;
				// adding one.txt widens it to src/.
				Assert.Equal(Host.Dir + "/src/folder/", list.DefRelativePath());
				list.AddFile(Host.Dir + "/src/one.txt");
				Assert.Equal(Host.Dir + "/src/", list.DefRelativePath());
				Assert.Equal(Host.Dir + "/src/folder/deep/*", list.FullList()[1]);
			});
		}
	}
}
