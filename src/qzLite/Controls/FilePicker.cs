/*
 * Builds a file picker from shell explorer controls: the combo chooses a folder, the list shows
 * its contents, and the selection comes back as filesystem paths. Selection changes in the list
 * and text changes in the combo both raise ItemSelectionChange.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cake3;
using ExplorerControls;

namespace qzLite.Controls
{
	public partial class FilePicker : FilePickerAbstract
	{
		public FilePicker()
		{
			InitializeComponent();
			
			TreeCombo.StartUpDirectory = ExplorerControls.ExpTree.StartDir.MyComputer;
			TreeCombo.RootDirectory = ExplorerControls.ExpTree.StartDir.MyComputer;
			FileList.ItemSelectionChanged += new  System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListViewItemSelectionChanged);
		}
		
		public override string[] SelectionList {
			get{return  GetSelectionList();}
		}
		
		/// <summary>
		/// Returns "" when nothing is selected or when the path starts with "::". Otherwise returns
		/// the folder path with a trailing slash.
		/// </summary>
		public override string SelectedDir {
			get{return TreeCombo.SelectedItem == null ? "" :  TreeCombo.SelectedItem.CShItem.Path.StartsWith("::") ? "" : Utils.AppendSlash(TreeCombo.SelectedItem.CShItem.Path);}
		}
		
		string[] GetSelectionList() {
			List<string> list = new List<string>();
			string path;
			foreach (ExplorerControls.ExpListItem e in FileList.SelectedItems) {
				path = Utils.AppendSlash(TreeCombo.SelectedItem.CShItem.Path);
				path += e.CShItem.GetFileName();
				// Folders get a trailing backslash. Entries whose built path starts with "::" are
				// left out.
				if (e.CShItem.IsFolder)
					path+="\\";
				if (!path.StartsWith("::"))
					list.Add(path);
			}
			return list.ToArray();
		}
		
		void BUpClick(object sender, EventArgs e)
		{
			// Moves the combo to the parent folder. Any exception is ignored, so the button then
			// does nothing.
			try {
				string dir = TreeCombo.SelectedItem.CShItem.Path;
				string folder = Utils.AppendSlash(Utils.ExtractFilePath(dir));
				
				TreeCombo.SelectFolder(folder);
			} catch {
				
			}
		}
		
		void TopPanelResize(object sender, EventArgs e)
		{
			// The combo's left offset is subtracted twice to keep equal margins: 214 - 30 - 5 - 5
			// gives the designer width of 174.
			this.TreeCombo.Width = this.TopPanel.Width - this.bUp.Width - this.TreeCombo.Left - this.TreeCombo.Left;
		}
		
		void ListViewItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			if (ItemSelectionChange != null)
				ItemSelectionChange(sender, new EventArgs());
		}
		
		void TreeComboTextChanged(object sender, EventArgs e)
		{
			if (ItemSelectionChange != null)
				ItemSelectionChange(sender, e);
		}
		
	}
}
