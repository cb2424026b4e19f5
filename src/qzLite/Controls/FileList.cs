/*
 * Shows files and folders in a details list view with type, size, time and parent-folder columns,
 * and hands their paths back. Entries come in through AddFile, AddFolder, ListDirectory or a
 * dropped shell file list, and each added entry raises ItemSelectionChange with a null item and
 * index -1 to signal that the contents changed. SelectionList, FullList and DefRelativePath
 * rebuild paths from the folder column plus the item text, not from the Tag. Icons are cached per
 * extension in the small and large image lists.
 */
using System;
using System.Collections.Generic;
using Cake3;

namespace qzLite.Controls
{
	public partial class FileList : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Parallel to ImageType: the extension at index i has its type name at ImageType[i]. The
		/// constructor seeds both lists with the two sort-image keys.
		/// </summary>
		List<string> ImageExt = new List<string>();
		List<string> ImageType = new List<string>();
		
		public FileList()
		{
			InitializeComponent();
			
			ImageExt.Add("AtoZ");
			ImageType.Add("AtoZ");
			
			ImageExt.Add("ZtoA");
			ImageType.Add("ZtoA");
			
			this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListViewItemSelectionChanged);
		}
		
		public System.Windows.Forms.ListView ListView {
			get {return  this.listView;}
		}
		
		public void AddFile(string fileName) {
			addFile(fileName);
		}
		
		public void AddFolder(string dir) {
			addFolder(dir);
		}
		
		public void RemoveFile (int index) {
			this.listView.Items.RemoveAt ( index );
		}
		
		public void RemoveSelected() {
			foreach (System.Windows.Forms.ListViewItem item in this.listView.SelectedItems)
				this.listView.Items.Remove(item);
		}
		
		public void RemoveAll() {
			this.listView.Items.Clear();
		}
		
		public void ClearList() {
			this.listView.Items.Clear();
		}
		
		#region private handlers
		
		/// <summary>
		/// Adds one folder row: its text is the last path segment, the Folder column holds the
		/// parent path with a trailing slash, and Size and Time are blank.
		/// </summary>
		void addFolder(string dir) {
			string m_path = Utils.AppendSlash ( Utils.ExtractFilePath ( Utils.RemoveSlash (dir) ));
			string m_folderName = Utils.ExtractFileName (  Utils.RemoveSlash (dir) );
			System.Windows.Forms.ListViewItem m_folder = new System.Windows.Forms.ListViewItem();
			
			m_folder.Tag = dir;
			m_folder.Text = m_folderName;
			m_folder.ImageKey = "folder";
			// The subitem order Type, Size, Time, Folder puts the parent path at SubItems[4],
			// which every path-rebuilding method reads.
			m_folder.SubItems.Add ( "Folders" ) ;
			m_folder.SubItems.Add ( "" ) ;
			m_folder.SubItems.Add ( "" ) ;
			m_folder.SubItems.Add ( m_path );
			
			this.listView.Items.Add ( m_folder );
			
			if (ItemSelectionChange !=null)
				ItemSelectionChange(this, new  System.Windows.Forms.ListViewItemSelectionChangedEventArgs(null, -1, false));
		}
		
		void addFile(string file) {
			string path = Utils.AppendSlash ( Utils.ExtractFilePath ( file ));
			
			System.Windows.Forms.ListViewItem item_file = new System.Windows.Forms.ListViewItem();
			item_file.Text= Utils.ExtractFileName ( file );
			
			// Lower-casing makes the cache case-insensitive. The first file with a new extension
			// appends it at index 2 of both lists. A later file with the same extension in another
			// case finds that key and reads ImageType[2].
			string ext = Utils.ExtractFileExt(file).ToLower();
			
			if (this.imageS.Images.IndexOfKey(ext) == -1) {
				ImageExt.Add(ext);
				ImageType.Add(Utils.GetFileType(file));
				this.imageS.Images.Add(ext, Utils.GetSmallFileIcon(file));
				this.imageL.Images.Add(ext, Utils.GetLargeFileIcon(file));
				// The new type name is the element that was just appended.
				item_file.SubItems.Add(ImageType[ImageType.Count-1]);
			} else
				item_file.SubItems.Add(ImageType[ImageExt.IndexOf(ext)]);
			
			item_file.ImageKey = ext;
			item_file.Tag = file;
			// Size is the raw Length number, without formatting.
			item_file.SubItems.Add ( Utils.GetFileInfo (file).Length.ToString() );
			item_file.SubItems.Add ( Utils.GetFileInfo (file).LastWriteTime.ToString() );
			item_file.SubItems.Add ( path );
			
			this.listView.Items.Add ( item_file );
			
			if (ItemSelectionChange !=null)
				ItemSelectionChange(this, new  System.Windows.Forms.ListViewItemSelectionChangedEventArgs(null, -1, false));
		}
		#endregion
		
		/// <summary>
		/// Lists a content of a folder.
		/// </summary>
		/// <param name="folder">Folder to list.</param>
		/// <param name="showDir">weather to show folders or not</param>
		public void ListDirectory(string folder, bool showDir) {
			// Clears first, so the listing replaces what was shown. The trailing "*" makes the
			// pattern match every file in the folder.
			this.listView.Items.Clear();
			
			string path = Utils.AppendSlash(folder) + "*";
			List<string> fileList = Utils.PollFileList ( path , false );
			List<string> dirList  = Utils.PollDirList ( folder, false );
			
			if (showDir) { // print directories first
				foreach (string s in dirList)
					this.addFolder(s);
			}
			
			foreach (string s in fileList)
				this.addFile(s);
		}
		
		/// <summary>
		/// Rebuilds each selected path as the Folder column plus the item text. An empty selection
		/// gives an empty array.
		/// </summary>
		public string[] SelectionList(){
			string[] sel = new string[this.listView.SelectedItems.Count];
			for (int i = 0; i < this.listView.SelectedItems.Count; i++)
				sel[i] = Utils.AppendSlash( this.listView.SelectedItems[i].SubItems[4].Text) + this.listView.SelectedItems[i].Text;
			
			return sel;
		}
		
		public string[] FullList(){
			string[] sel = new string[this.listView.Items.Count];
			for (int i = 0; i < this.listView.Items.Count; i++) {
				string f = Utils.AppendSlash( this.listView.Items[i].SubItems[4].Text) + this.listView.Items[i].Text;
				// Folders come out as a wildcard pattern (folder, slash, "*"), while files come
				// out as their plain path.
				if ( Utils.DirectoryExists(f) )
					sel[i] = Utils.AppendSlash(f)+"*";
				else
					sel[i] = f;
			}
			return sel;
		}
		
		/// <summary>
		/// Passes each row's parent folder, not the folder row itself, to
		/// Utils.HighestCommonFolder.
		/// </summary>
		public string DefRelativePath() {
			string[] paths = new string[this.listView.Items.Count];
			for (int i = 0; i < this.listView.Items.Count; i++)
				paths[i] = Utils.AppendSlash( this.listView.Items[i].SubItems[4].Text );
			
			return Utils.HighestCommonFolder ( paths );
			
		}
		
		void ListViewItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)	{
			string[] files = this.SelectionList();
			System.Windows.Forms.DataObject dragData;
			dragData = new System.Windows.Forms.DataObject(files);
			dragData.SetData(System.Windows.Forms.DataFormats.FileDrop, files);

			// This hints to the drop target that it should move the files. The drag itself still
			// allows Copy or Move.
			// The shell reads both values as four-byte numbers, hence the streams.
			dragData.SetData("Preferred DropEffect",
			                 new System.IO.MemoryStream(BitConverter.GetBytes((int)System.Windows.Forms.DragDropEffects.Move)));
			dragData.SetData("InShellDragLoop", new System.IO.MemoryStream(BitConverter.GetBytes(1)));
			this.listView.DoDragDrop (dragData, System.Windows.Forms.DragDropEffects.Copy | System.Windows.Forms.DragDropEffects.Move);
		}
		
		/// <summary>
		/// Only shell file drops are accepted; anything else gets no drop effect.
		/// </summary>
		void ListViewDragEnter(object sender, System.Windows.Forms.DragEventArgs  e) {
			if( !e.Data.GetDataPresent (System.Windows.Forms.DataFormats.FileDrop) ) {
				e.Effect = System.Windows.Forms.DragDropEffects.None;
				return;
			}
			e.Effect = System.Windows.Forms.DragDropEffects.All;
		}
		
		/// <summary>
		/// Each dropped path that exists as a directory becomes a folder row, and any other path
		/// becomes a file row. The change signal fires once more after the loop, even when the data
		/// held no file drop.
		/// </summary>
		void ListViewDragDrop(object sender, System.Windows.Forms.DragEventArgs e)	{
			if(e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop)) {
				string[] files = (string[])(e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop));
				foreach (string dragged_item in files) {
					if (Utils.DirectoryExists(dragged_item) == true) 
						this.addFolder(dragged_item);
					else
						this.addFile(dragged_item);
				}
			}
			if (ItemSelectionChange !=null)
				ItemSelectionChange(sender, new  System.Windows.Forms.ListViewItemSelectionChangedEventArgs(null, -1, false));
		}

		/// <summary>
		/// This is a public delegate field rather than an event, so outside code can assign or
		/// invoke it directly. Every raise in this class checks it for null.
		/// </summary>
		public System.Windows.Forms.ListViewItemSelectionChangedEventHandler ItemSelectionChange;
		void ListViewItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			if (ItemSelectionChange !=null)
				ItemSelectionChange(sender, e);
		}
		
	}
}
