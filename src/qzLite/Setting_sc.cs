/*
 * Shows a settings window that lists categories in a list view and, on double-click, swaps in the
 * matching settings panel by changing z-order. Every panel fills the same area, so whichever was
 * brought to front last is the one visible. The bookmark entry opens a separate modal dialog
 * instead. Window bounds are restored on load and saved on close under the "Setting" key.
 */
using System;
using System.Windows.Forms;
using qzLite.Components;
namespace qzLite
{
	public partial class Setting_sc : Form
	{
		public Setting_sc()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Display text goes through Translator._, but the image key stays fixed; that key
			// picks the icon from imageL and is what the double-click switch matches, so
			// translation never changes dispatch.
			this.lvSettingsItems.Items.Add(Translator._("Bookmark"),"Bookmark");
			this.lvSettingsItems.Items.Add(Translator._("Cache"),"Cache");
			this.lvSettingsItems.Items.Add(Translator._("Directory"),"Directory");
			this.lvSettingsItems.Items.Add(Translator._("Interface"),"Interface");
			this.lvSettingsItems.Items.Add(Translator._("Language"),"Language");
			this.lvSettingsItems.Items.Add(Translator._("Shell"),"Shell");
			this.settingsPanel.Dock = DockStyle.Fill;
			
			this.translationPanel.Dock = DockStyle.Fill;
			this.directoryPanel.Dock = DockStyle.Fill;
			this.interfacePanel.Dock = DockStyle.Fill;
			this.shellPanel.Dock = DockStyle.Fill;
			this.cachePanel.Dock = DockStyle.Fill;
			this.settingsPanel.BringToFront();
			
			qzUtils.AdjustFontSize(this);
			
			if (Translator.inifile != null)
			{
				Translator.TranslateForm(this);
			}
			
		}
		
		void LvSettingsItemsDoubleClick(object sender, EventArgs e)
		{
			this.settingsPanel.BringToFront();
			// With no selection, the double-click does nothing beyond showing the list.
			if (this.lvSettingsItems.SelectedItems.Count == 1)
			{
				switch (this.lvSettingsItems.SelectedItems[0].ImageKey)
				{
					case "Bookmark":
						// The dialog is disposed right after ShowDialog returns.
						Bookmarks_sc bookmarks = new Bookmarks_sc();
						bookmarks.ShowDialog();
						bookmarks.Dispose();
						break;
					case "Language":
						this.translationPanel.LoadPanel();
						this.translationPanel.BringToFront();
						break;
					case "Directory":
						this.directoryPanel.LoadPanel();
						this.directoryPanel.BringToFront();
						break;
					case "Interface":
						this.interfacePanel.LoadPanel();
						this.interfacePanel.BringToFront();
						break;
					case "Shell":
						this.shellPanel.LoadPanel();
						this.shellPanel.BringToFront();
						break;
					case "Cache":
						this.cachePanel.LoadPanel();
						this.cachePanel.BringToFront();
						break;
					default:
						break;
				}
			}
		}
		void SettingsPanelSizeChanged(object sender, EventArgs e)
		{
			// Example: group box height 70 and header 27 give 70 - 27 - 28 = 15.
			this.lvSettingsItems.Height= this.settingsPanel.Height-this.HeaderPanel.Height-28;
		}
		
		void BBackClick(object sender, EventArgs e)
		{
			this.Close();
		}
		void Setting_scLoad(object sender, EventArgs e)
		{
			CoreFormQZL.form.ReadFormBounds(this,"Setting");
		}
		
		void Setting_scFormClosed(object sender, FormClosedEventArgs e)
		{
			CoreFormQZL.form.WriteFormBounds(this,"Setting");
		}
	}
}
