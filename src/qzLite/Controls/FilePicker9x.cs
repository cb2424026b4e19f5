/*
 * Builds a simple file picker from a path text box and a FileList. The box text is the picker's
 * only state: browsing, the up button and double-clicking a folder all just set it. Its
 * TextChanged handler then reloads the list, folders first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Cake3;

namespace qzLite.Controls
{
	public partial class FilePicker9x : FilePickerAbstract
	{
		public FilePicker9x()
		{
			InitializeComponent();
			
			this.FileList.ListView.SelectedIndexChanged += new System.EventHandler(this.FilePickerItemSelectionChange);
			this.FileList.ListView.DoubleClick += new System.EventHandler(this.FileListDoubleClick);
		}
		
		// triggered when an item on list view is selected
		void FilePickerItemSelectionChange (object sender, EventArgs e) {
			if (this.ItemSelectionChange != null)
				this.ItemSelectionChange(sender, e);
		}
		
		void BBrowseClick(object sender, EventArgs e) {
			this.folderDialog.SelectedPath = this.DirectoryBox.Text;
			if (this.folderDialog.ShowDialog() == DialogResult.OK) {
				this.DirectoryBox.Text = folderDialog.SelectedPath;
			}
		}
		
		public override string[] SelectionList {
			get {
				List<string> files = new List<string>();
				
				// Directories get a trailing slash so callers can tell them apart from files.
				foreach (string file in this.FileList.SelectionList()) {
					if ( Utils.DirectoryExists(file) )
						files.Add( Utils.AppendSlash(file) );
					else
						files.Add(file);
				}
				return files.ToArray();
			}
		}
		
		public override string SelectedDir {
			get {return  Utils.AppendSlash(this.DirectoryBox.Text);}
		}
		
		void DirectoryBoxTextChanged(object sender, EventArgs e)
		{
			this.FileList.ClearList();
			// The list is cleared even when the text is not an existing directory, so a half-typed
			// path shows an empty list.
			if ( Utils.DirectoryExists( Utils.AppendSlash(this.DirectoryBox.Text)) ) {
				foreach (string dir in Utils.PollDirList( Utils.AppendSlash(this.DirectoryBox.Text) , false) ) {
					this.FileList.AddFolder(dir);
				}
				
				foreach (string file in Utils.PollFileList( Utils.AppendSlash(this.DirectoryBox.Text) + "*", false) ) {
					this.FileList.AddFile(file);
				}
			}
		}
		
		void FileListDoubleClick(object sender, EventArgs e)
		{
			// Only a single selected directory navigates. Files and multiple selections are
			// ignored.
			if(this.SelectionList.Length == 1 && Utils.DirectoryExists(this.SelectionList[0]))
				this.DirectoryBox.Text = this.SelectionList[0];
		}
		
		void BUpClick(object sender, EventArgs e)
		{
			// The trailing slash is stripped before taking the path part. Setting the text reloads
			// the list.
			this.DirectoryBox.Text = Utils.ExtractFilePath(Utils.RemoveSlash(this.DirectoryBox.Text));
		}
	}
}
