/*
 * Exercises each settings panel of Setting_sc and checks that its changes reach CoreFormQZL, the
 * menus, the ini file or the disk. Open picks a panel as a user would, by selecting its list entry
 * and running the list's double-click handler through reflection. Answer registers the reply to
 * the next text prompt or file dialog, and it must be called before the click that opens that
 * prompt. Tests that write into the program's folder remove those files in a finally block, so
 * later tests start from the same state.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cake3;
using qzLite.Components;
using qzLite.Controls;
using Xunit;

namespace qzLite.Tests
{
	/// <summary>The settings panels, opened from the window's Settings.</summary>
	public class SettingsTests
	{
		/// <summary>Shows Setting_sc and double-clicks the entry with the given key, as a user does.</summary>
		static Setting_sc Open(string key)
		{
			// The list entry is looked up first by its key and, if none matches, by its ImageKey;
			// if both miss, the index is -1 and selecting the item throws. The double-click
			// handler is private, so it is found and invoked by reflection.
			Setting_sc setting = new Setting_sc();
			setting.Show();
			ListView list = Host.Field<ListView>(setting, "lvSettingsItems");
			list.Items[list.Items.IndexOfKey(key) >= 0 ? list.Items.IndexOfKey(key) : FindKey(list, key)].Selected = true;
			typeof(Setting_sc).GetMethod("LvSettingsItemsDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(setting, new object[] { list, EventArgs.Empty });
			return setting;
		}

		/// <summary>
		/// Returns the index of the first item whose ImageKey equals key, or -1 if there is none.
		/// </summary>
		static int FindKey(ListView list, string key)
		{
			foreach (ListViewItem item in list.Items) if (item.ImageKey == key) return item.Index;
			return -1;
		}

		/// <summary>
		/// A "Form" prompt gets the text in Controls[1] and is confirmed with its accept button.
		/// Any other type is handled as a file dialog: the form's "owner" field holds the dialog
		/// object, whose file name box is filled before its open/save button is clicked.
		/// </summary>
		static void Answer(string type, string text)
		{
			Host.OnForm(type, delegate(Form f) {
				if (type == "Form") {
					f.Controls[1].Text = text;
					((Button)f.AcceptButton).PerformClick();
				} else {
					object dialog = Host.Field<object>(f, "owner");
					Host.Field<ComboBox>(dialog, "fileNameComboBox").Text = text;
					Host.Click(dialog, "openSaveButton");
				}
			});
		}

		[Fact]
		public void BookmarksEditedInSettingsShowInTheMenusAndTheIni()
		{
			Host.Run(delegate {
				string zip = Host.Zip("a.zip", "a.txt");
				CoreFormQZL form = Host.Start(null);
				Host.OnForm("Bookmarks_sc", delegate(Form f) {
					TreeView tree = Host.Field<TreeView>(f, "tvBookmarks");
					// Each Answer is registered just before the click whose prompt it serves, so
					// the prompts are answered in the same order as the clicks.
					Answer("Form", "Work");
					Host.Click(f, "bAddFolder");
					Answer("DialogForm", zip);
					Host.Click(f, "bAddArchive");
					Answer("Form", "Mine");
					Host.Click(f, "bRename");
					// Selecting Work before adding Old places Old beside the archive entry; the
					// Remove that follows must take it out again, because Work ends with a single
					// child.
					tree.SelectedNode = tree.Nodes[0];
					Answer("Form", "Old");
					Host.Click(f, "bAddFolder");
					Host.Click(f, "bRemove");
					Host.Click(f, "bClose");
				});
				Open("Bookmark").Close();
				// FireMRUUpdate rebuilds the menus from the edited bookmarks, and closing the last
				// window writes them to the ini as "Bookmark1=1|Mine|" plus the archive path.
				form.FireMRUUpdate();
				ToolStripMenuItem work = (ToolStripMenuItem)Host.Field<ToolStripMenuItem>(form.MainScreenList[0], "Bookmarks1").DropDownItems[0];
				Assert.Equal("Work", work.Text);
				Assert.Single(work.DropDownItems);
				Assert.Equal("Mine", work.DropDownItems[0].Text);
				Assert.Equal(zip, work.DropDownItems[0].Tag);
				form.MainScreenList[0].Close();
				Assert.Contains("Bookmark1=1|Mine|" + zip, File.ReadAllText(Host.Ini));
			});
		}

		[Fact]
		public void CacheAndDirectoryPanelsChangeTheSettings()
		{
			Host.Run(delegate {
				string zip = Host.Zip("a.zip", "a.txt");
				CoreFormQZL form = Host.Start(null);
				Setting_sc setting = Open("Cache");
				// Ticking the box changes form.RemoveTempFile at once, with no Apply step.
				Host.Field<CheckBox>(Host.Field<Control>(setting, "cachePanel"), "opt_RemoveTempFile").Checked = true;
				Assert.True(form.RemoveTempFile);

				setting = Open("Directory");
				Control panel = Host.Field<Control>(setting, "directoryPanel");
				FolderSelectPanel folders = Host.Field<FolderSelectPanel>(panel, "folderSelectPanel");
				// Of the two folders, only Host.Dir exists; Remove Invalid must drop "/gone"
				// whichever row is selected, and bBack stores the result as ExtractMRUList.
				folders.DirectoryList = new ArrayList { Host.Dir, Host.Dir + "/gone" };
				// Remove Invalid takes the missing folder out, whatever is selected.
				Host.Field<ListView>(folders, "folderList").Items[0].Selected = true;
				Host.Click(folders, "bRemoveInvalid");
				Host.Click(panel, "bBack");
				Assert.Equal(new ArrayList { Host.Dir }, form.ExtractMRUList);

				// A new Extract_sc takes its folder list from ExtractMRUList, so Host.Dir becomes
				// the first choice in its combo.
				Extract_sc extract = new Extract_sc(zip, new string[0]);
				extract.Show();
				Assert.Equal(Host.Dir, Host.Field<ExtractPanel>(extract, "extractPanel").ExtractToCombo.Items[0]);

				// The panel's Extract works with no host form, as its Load allows.
				CoreFormQZL.form = null;
				ExtractPanel alone = new ExtractPanel();
				new Form { Controls = { alone } }.Show();
				Host.Click(alone, "bExtract");
			});
		}

		[Fact]
		public void InterfacePanelSetsTheSkinAndImportsOne()
		{
			Host.Run(delegate {
				CoreFormQZL form = Host.Start(null);
				Setting_sc setting = Open("Interface");
				Control panel = Host.Field<Control>(setting, "interfacePanel");
				PickersDemo.SkinPicker picker = Host.Field<PickersDemo.SkinPicker>(panel, "skinPicker1");
				// Setting the picker's value changes form.ToolbarSkin at once.
				picker.Value = "Other";
				Assert.Equal("Other", form.ToolbarSkin);

				// Import copies the chosen bitmap into the program's Skins folder; the test waits
				// for the copy and always deletes it so the folder is left as it was.
				string skin = Path.Combine(Host.Dir, "Imported.bmp"), copy = Utils.GetProgramPath() + "Skins/Imported.bmp";
				File.Copy(Utils.GetProgramPath() + "Skins/Gillon.bmp", skin);
				try {
					Answer("DialogForm", skin);
					Host.Click(panel, "bImportSkin");
					Host.Wait(delegate { return File.Exists(copy); });
				} finally {
					File.Delete(copy);
				}

				// An open drop-down goes with the Settings window.
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { EventArgs.Empty });
				Func<bool> dropped = delegate { foreach (Form f in Application.OpenForms) if (f.Controls.Count > 0 && f.Controls[0] is PickersDemo.SkinUI) return true; return false; };
				Assert.True(dropped());
				setting.Close();
				Host.Pump();
				Assert.False(dropped());
			});
		}

		[Fact]
		public void LanguageChosenAndAppliedRenamesTheMenus()
		{
			Host.Run(delegate {
				string dir = Utils.GetProgramPath() + "Languages", file = Path.Combine(dir, "test.ini");
				Directory.CreateDirectory(dir);
				// The ini gives the language name shown in the list, names for menu items under
				// each window's section, and shared strings under [Strings].
				File.WriteAllText(file, "[Translation]\nLanguage=Testish\n[Main_sc]\nOpen1=Oeffnen\nBookmarks1=Lesezeichen\nWindows1=Fenster\nExit1=Ende\nExtract1=Entpacken\n[Strings]\nCache=Speicher\n");
				try {
					CoreFormQZL form = Host.Start(null);
					Setting_sc setting = Open("Language");
					Control panel = Host.Field<Control>(setting, "translationPanel");
					ComboBox languages = Host.Field<ComboBox>(panel, "optTranslation");
					// Index 1 holds the test language, because another entry comes before it in
					// the list.
					Assert.Equal("Testish", languages.Items[1]);
					languages.SelectedIndex = 1;
					Host.Click(panel, "bApply");
					Assert.Equal(file, form.Translation);

					// FireUIUpdate applies the translation to the menus of both the main form and
					// its window, and a freshly built Setting_sc picks up the [Strings] name for
					// Cache.
					form.FireUIUpdate();
					Assert.Equal("Oeffnen", Host.Field<ToolStripMenuItem>(form, "Open1").Text);
					Assert.Equal("Ende", Host.Field<ToolStripMenuItem>(form, "Exit1").Text);
					Assert.Equal("Entpacken", Host.Field<ToolStripMenuItem>(form.MainScreenList[0], "Extract1").Text);
					Assert.Equal("Speicher", Host.Field<ListView>(new Setting_sc(), "lvSettingsItems").Items[1].Text);
				} finally {
					// Translator.inifile is static, so it is reset and the file deleted to keep
					// later tests from starting translated.
					Translator.inifile = null;
					File.Delete(file);
				}
			});
		}

		[Fact]
		public void ShellPanelKeepsWhatItSet()
		{
			Host.Run(delegate {
				Host.Start(null);
				Setting_sc setting = Open("Shell");
				Control panel = Host.Field<Control>(setting, "shellPanel");
				// Changing the checkbox installs or removes the file association, and the test
				// waits until qzUtils.AssociateInstalled reports the new state.
				CheckBox associate = Host.Field<CheckBox>(panel, "opt_associate");
				bool was = associate.Checked;
				associate.Checked = !was;
				Host.Wait(delegate { return qzUtils.AssociateInstalled() != was; });
				setting.Close();
				// Reopening the panel checks that the checkbox reads its state back rather than
				// keeping a value held in memory; the original state is then restored and the test
				// waits for it.
				setting = Open("Shell");
				Assert.Equal(!was, Host.Field<CheckBox>(Host.Field<Control>(setting, "shellPanel"), "opt_associate").Checked);
				Host.Field<CheckBox>(Host.Field<Control>(setting, "shellPanel"), "opt_associate").Checked = was;
				Host.Wait(delegate { return qzUtils.AssociateInstalled() == was; });
			});
		}
	}
}
