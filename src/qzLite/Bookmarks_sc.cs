/*
 * The tree view is a mirror of CoreFormQZL.form.BookmarkTree, built once when the form is created.
 * Every button then changes both sides in the same step: the BookmarkItem lists and the tree
 * nodes. This keeps the two in the same shape and order. A node counts as a folder when its item's
 * Items list is not null, and ItemOf maps a null node to the root. That lets top-level nodes be
 * handled like any others.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cake3;
using qzLite.Components;
namespace qzLite
{
	/// <summary>
	/// Edits CoreFormQZL.form.BookmarkTree in place. Each tree node's Tag is its BookmarkItem;
	/// the ini is written on exit by CoreFormQZL.UpdateIniFile.
	/// </summary>
	public class Bookmarks_sc : Form
	{
		#region Designer Code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TreeView tvBookmarks;
		private System.Windows.Forms.Panel ButtonPanel;
		private System.Windows.Forms.Button bAddArchive;
		private System.Windows.Forms.Button bAddFolder;
		private System.Windows.Forms.Button bRename;
		private System.Windows.Forms.Button bRemove;
		private System.Windows.Forms.Button bClose;
		private System.Windows.Forms.OpenFileDialog openArchiveDialog;
		#endregion
		
		public Bookmarks_sc()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			string[] types;
			// The open dialog offers the archive types Cakdir3 knows.
			this.openArchiveDialog.Filter = Cakdir3.OpenFilter(out types);
			
			qzUtils.AdjustFontSize(this);
			
			// Filled after the font change, so the nodes are measured in the final font.
			AddNodes(CoreFormQZL.form.BookmarkTree.Items, this.tvBookmarks.Nodes);
			this.tvBookmarks.ExpandAll();
			
			if (Translator.inifile != null)
			{
				Translator.TranslateForm(this);
			}
		}
		
		/// <summary>
		/// Depth first: a folder recurses into its children, while a bookmark's Items is null, so
		/// the recursion stops there.
		/// </summary>
		void AddNodes(List<BookmarkItem> items, TreeNodeCollection nodes)
		{
			foreach (BookmarkItem item in items)
			{
				TreeNode node = NewNode(nodes, item);
				if (item.Items != null) AddNodes(item.Items, node.Nodes);
			}
		}
		
		/// <summary>
		/// The node is appended at the end of the given collection, and its tooltip is the path,
		/// which is empty for folders.
		/// </summary>
		TreeNode NewNode(TreeNodeCollection nodes, BookmarkItem item)
		{
			TreeNode node = nodes.Add(item.Name);
			node.Tag = item;
			node.ToolTipText = item.Path;
			return node;
		}
		
		/// <summary>
		/// The folder item of a node; the null node stands for the root.
		/// </summary>
		BookmarkItem ItemOf(TreeNode node)
		{
			return node == null ? CoreFormQZL.form.BookmarkTree : (BookmarkItem)node.Tag;
		}
		
		/// <summary>
		/// New items go into the selected folder, the folder of the selected bookmark, else the
		/// root (null).
		/// </summary>
		void AddItem(BookmarkItem item)
		{
			TreeNode folder = this.tvBookmarks.SelectedNode;
			// For example, if bookmark "x" inside folder "Work" is selected, folder becomes Work's
			// node, so the new item lands in Work. A selected top-level bookmark has a null
			// Parent, which means the root.
			if (folder != null && ItemOf(folder).Items == null) folder = folder.Parent;
			// The model and the node are both appended at the end, so their order keeps matching.
			ItemOf(folder).Items.Add(item);
			TreeNode node = NewNode(folder == null ? this.tvBookmarks.Nodes : folder.Nodes, item);
			// Selecting the new node steers the next add: after adding a folder, the next item
			// goes inside it.
			this.tvBookmarks.SelectedNode = node;
		}
		
		void BAddArchiveClick(object sender, EventArgs e)
		{
			if (this.openArchiveDialog.ShowDialog() == DialogResult.OK)
			{
				string file = this.openArchiveDialog.FileName;
				// Created with the folder flag false, so Items stays null and the item is a
				// bookmark.
				AddItem(new BookmarkItem(Utils.ExtractFileName(file), file, false));
			}
		}
		
		void BAddFolderClick(object sender, EventArgs e)
		{
			string name = InputBox.Show(Translator._("Folder name:"), Translator._("Add Folder"), Translator._("New Folder"));
			if (!String.IsNullOrEmpty(name))
			{
				// A cancelled prompt gives null, and an empty name is ignored too; a folder's path
				// is "", as in the ini format.
				AddItem(new BookmarkItem(name, "", true));
			}
		}
		
		void BRenameClick(object sender, EventArgs e)
		{
			TreeNode node = this.tvBookmarks.SelectedNode;
			if (node == null) return;
			// The current name is offered for editing.
			string name = InputBox.Show(Translator._("New name:"), Translator._("Rename"), node.Text);
			if (!String.IsNullOrEmpty(name))
			{
				ItemOf(node).Name = name;
				node.Text = name;
			}
		}
		
		void BRemoveClick(object sender, EventArgs e)
		{
			TreeNode node = this.tvBookmarks.SelectedNode;
			if (node == null) return;
			// ItemOf(null) yields the root for a top-level node. Removing a folder drops its whole
			// subtree, since its children hang on both item.Items and node.Nodes.
			ItemOf(node.Parent).Items.Remove(ItemOf(node));
			node.Remove();
		}
		
		void BCloseClick(object sender, EventArgs e)
		{
			this.Close();
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tvBookmarks = new System.Windows.Forms.TreeView();
			this.ButtonPanel = new System.Windows.Forms.Panel();
			this.bClose = new System.Windows.Forms.Button();
			this.bRemove = new System.Windows.Forms.Button();
			this.bRename = new System.Windows.Forms.Button();
			this.bAddFolder = new System.Windows.Forms.Button();
			this.bAddArchive = new System.Windows.Forms.Button();
			this.openArchiveDialog = new System.Windows.Forms.OpenFileDialog();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvBookmarks
			// 
			this.tvBookmarks.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvBookmarks.HideSelection = false;
			this.tvBookmarks.Location = new System.Drawing.Point(0, 0);
			this.tvBookmarks.Name = "tvBookmarks";
			this.tvBookmarks.ShowNodeToolTips = true;
			this.tvBookmarks.Size = new System.Drawing.Size(247, 257);
			this.tvBookmarks.TabIndex = 0;
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.bClose);
			this.ButtonPanel.Controls.Add(this.bRemove);
			this.ButtonPanel.Controls.Add(this.bRename);
			this.ButtonPanel.Controls.Add(this.bAddFolder);
			this.ButtonPanel.Controls.Add(this.bAddArchive);
			this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.ButtonPanel.Location = new System.Drawing.Point(247, 0);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.ButtonPanel.Size = new System.Drawing.Size(113, 257);
			this.ButtonPanel.TabIndex = 1;
			// 
			// bClose
			// 
			this.bClose.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bClose.Location = new System.Drawing.Point(3, 230);
			this.bClose.Name = "bClose";
			this.bClose.Size = new System.Drawing.Size(107, 24);
			this.bClose.TabIndex = 5;
			this.bClose.Text = "Close";
			this.bClose.UseVisualStyleBackColor = true;
			this.bClose.Click += new System.EventHandler(this.BCloseClick);
			// 
			// bRemove
			// 
			this.bRemove.Dock = System.Windows.Forms.DockStyle.Top;
			this.bRemove.Location = new System.Drawing.Point(3, 75);
			this.bRemove.Name = "bRemove";
			this.bRemove.Size = new System.Drawing.Size(107, 24);
			this.bRemove.TabIndex = 4;
			this.bRemove.Text = "Remove";
			this.bRemove.UseVisualStyleBackColor = true;
			this.bRemove.Click += new System.EventHandler(this.BRemoveClick);
			// 
			// bRename
			// 
			this.bRename.Dock = System.Windows.Forms.DockStyle.Top;
			this.bRename.Location = new System.Drawing.Point(3, 51);
			this.bRename.Name = "bRename";
			this.bRename.Size = new System.Drawing.Size(107, 24);
			this.bRename.TabIndex = 3;
			this.bRename.Text = "Rename";
			this.bRename.UseVisualStyleBackColor = true;
			this.bRename.Click += new System.EventHandler(this.BRenameClick);
			// 
			// bAddFolder
			// 
			this.bAddFolder.Dock = System.Windows.Forms.DockStyle.Top;
			this.bAddFolder.Location = new System.Drawing.Point(3, 27);
			this.bAddFolder.Name = "bAddFolder";
			this.bAddFolder.Size = new System.Drawing.Size(107, 24);
			this.bAddFolder.TabIndex = 2;
			this.bAddFolder.Text = "Add Folder";
			this.bAddFolder.UseVisualStyleBackColor = true;
			this.bAddFolder.Click += new System.EventHandler(this.BAddFolderClick);
			// 
			// bAddArchive
			// 
			this.bAddArchive.Dock = System.Windows.Forms.DockStyle.Top;
			this.bAddArchive.Location = new System.Drawing.Point(3, 3);
			this.bAddArchive.Name = "bAddArchive";
			this.bAddArchive.Size = new System.Drawing.Size(107, 24);
			this.bAddArchive.TabIndex = 1;
			this.bAddArchive.Text = "Add Archive";
			this.bAddArchive.UseVisualStyleBackColor = true;
			this.bAddArchive.Click += new System.EventHandler(this.BAddArchiveClick);
			// 
			// Bookmarks_sc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bClose;
			this.ClientSize = new System.Drawing.Size(360, 257);
			this.Controls.Add(this.tvBookmarks);
			this.Controls.Add(this.ButtonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "Bookmarks_sc";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bookmarks";
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
