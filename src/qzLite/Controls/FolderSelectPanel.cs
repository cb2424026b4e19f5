/*
 * Keeps an ordered list of folder paths in a details-view ListView, each item showing the path as
 * its text and tooltip with the "folder" image. Paths come in through the browse dialog, drag and
 * drop, or the DirectoryList setter, and the buttons and context menu remove, clear or reorder
 * them. DirectoryList reads the item texts back in display order, so reordering changes what
 * callers get. The single column is added on Load and then follows the list's width.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using qzLite.Components;

namespace qzLite.Controls {
	/// <summary>
	/// A control that lets the user choose folders using the Browse for folder dialog.
	/// </summary>
	public partial class FolderSelectPanel : UserControl {
		public FolderSelectPanel() {
			InitializeComponent();
		}

		/// <summary>
		/// the list of directories
		/// </summary>
		public ArrayList DirectoryList {
			get {
				// A new ArrayList is built on every read, so changing the returned list does not
				// change the control.
				ArrayList arr = new ArrayList();

				foreach (ListViewItem item in this.folderList.Items)
					arr.Add (item.Text);

				return arr;
			} set {
				// Replaces all items; each element of value is cast to string, so a non-string
				// element throws.
				this.folderList.Items.Clear();

				foreach (string s in value)
					addFolder(s);
			}
		}

		private void addFolder(string folder) {
			ListViewItem i = new ListViewItem(folder, "folder");
			i.ToolTipText = folder;
			folderList.Items.Add(i);
		}

		void BAddClick(object sender, EventArgs e) {
            if (folderBrowse.ShowDialog() == DialogResult.OK) {
				addFolder(folderBrowse.SelectedPath);
            }
        }
        
        void BRemoveSelClick(object sender, EventArgs e) {
            // Walks backwards so that removing an item does not shift the indexes still to be
            // visited.
            for (int i = folderList.Items.Count - 1; i >= 0; i--) {
                if (folderList.Items[i].Selected) {
                    folderList.Items.Remove(folderList.Items[i]);
                }
            }
        }

        void BRemoveInvalidClick(object sender, EventArgs e) {
        	for (int i = folderList.Items.Count - 1; i >= 0; i--) {
                if (!Cake3.Utils.DirectoryExists(folderList.Items[i].Text))
                    folderList.Items[i].Remove();
            }
        }
        
        void BClearListClick(object sender, EventArgs e) {
        	if (MessageBox.Show("Are you sure?", "Clear list", MessageBoxButtons.YesNo) == DialogResult.Yes) {
        		this.folderList.Items.Clear();
        	}
        }
        
        void FolderListDragDrop(object sender, DragEventArgs e) {
        
        	if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Get the drop data
                string[] data = (string[]) e.Data.GetData(DataFormats.FileDrop);
                // Only paths that pass the directory check are added; other dropped paths are
                // skipped, and duplicates are not checked.
                foreach(string d in data)
	                if (Cake3.Utils.DirectoryExists(d)) {
	                	this.addFolder(d);
	                }
            }
        }
        
        void FolderListDragEnter(object sender, DragEventArgs e) {
           
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            
            // Get the drop data
            string[] data = (string[]) e.Data.GetData(DataFormats.FileDrop);
            
            // One non-directory path refuses the whole drag here, even though DragDrop would
            // filter it out.
            foreach(string d in data)
	            if (!Cake3.Utils.DirectoryExists(d)) {
	                e.Effect = DragDropEffects.None;
	                return;
	            }
            
   			e.Effect = DragDropEffects.All;
        }

        void B_moveupClick(object sender, EventArgs e) {
        	// Only the first selected item moves; ContextMenuOpening enables this entry only for a
        	// single selection. For an item at 3, index is 2, and inserting there after Remove
        	// places it above its former neighbour.
        	if (this.folderList.SelectedItems[0].Index > 0) {
        		ListViewItem item = this.folderList.SelectedItems[0];
        		int index = this.folderList.SelectedItems[0].Index - 1;
        		
        		item.Remove();
        		this.folderList.Items.Insert(index, item);
        	}
        }
        
        void B_movedownClick(object sender, EventArgs e) {
        	// For an item at 1 in four items, index is 2; after Remove three items remain, so it
        	// lands after the item that was at 2.
        	if (this.folderList.SelectedItems[0].Index < this.folderList.Items.Count - 1) {
        		ListViewItem item = this.folderList.SelectedItems[0];
        		int index = this.folderList.SelectedItems[0].Index + 1;
        		
        		item.Remove();
        		this.folderList.Items.Insert(index, item);
        	}
        }
        
        void FolderSelectPanelLoad(object sender, EventArgs e) {
        	// Width is the list width minus 10, capped at 200; a width of 213 gives 200.
        	folderList.Columns.Add(Translator._("Directory"), Math.Min(this.folderList.Width - 10, 200));
        }
        
        void ContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e) {
        	this.b_moveup.Enabled = (this.folderList.SelectedItems.Count == 1 && this.folderList.SelectedItems[0].Index > 0);
        	this.b_movedown.Enabled = (this.folderList.SelectedItems.Count == 1 && this.folderList.SelectedItems[0].Index < this.folderList.Items.Count - 1);
        }
        
        void FolderListSizeChanged(object sender, EventArgs e) {
        	// Needed until Load adds the column; later resizes drop the 200 cap.
        	if (folderList.Columns.Count > 0)
        		folderList.Columns[0].Width = this.folderList.Width - 10;
        }
	}
}
