namespace qzLite.Controls
{
	partial class FolderSelectPanel
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStripMenuItem b_movedown;
		private System.Windows.Forms.ToolStripMenuItem b_moveup;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ImageList imageS;
		private System.Windows.Forms.ListView folderList;
		private System.Windows.Forms.FolderBrowserDialog folderBrowse;
		private System.Windows.Forms.Button bRemoveSel;
		private System.Windows.Forms.Button bAdd;
		private System.Windows.Forms.Button bRemoveInvalid;
		private System.Windows.Forms.Button bClearList;
		private System.Windows.Forms.Panel panel2;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing"><c>true</c> if managed resources should be
		/// disposed; otherwise, <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderSelectPanel));
			this.folderList = new System.Windows.Forms.ListView();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.b_moveup = new System.Windows.Forms.ToolStripMenuItem();
			this.b_movedown = new System.Windows.Forms.ToolStripMenuItem();
			this.imageS = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.bClearList = new System.Windows.Forms.Button();
			this.bRemoveInvalid = new System.Windows.Forms.Button();
			this.bAdd = new System.Windows.Forms.Button();
			this.bRemoveSel = new System.Windows.Forms.Button();
			this.folderBrowse = new System.Windows.Forms.FolderBrowserDialog();
			this.contextMenu.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// folderList
			// 
			this.folderList.AllowDrop = true;
			this.folderList.ContextMenuStrip = this.contextMenu;
			this.folderList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderList.Location = new System.Drawing.Point(0, 0);
			this.folderList.Name = "folderList";
			this.folderList.ShowItemToolTips = true;
			this.folderList.Size = new System.Drawing.Size(213, 170);
			this.folderList.SmallImageList = this.imageS;
			this.folderList.TabIndex = 3;
			this.folderList.UseCompatibleStateImageBehavior = false;
			this.folderList.View = System.Windows.Forms.View.Details;
			this.folderList.SizeChanged += new System.EventHandler(this.FolderListSizeChanged);
			this.folderList.DragDrop += new System.Windows.Forms.DragEventHandler(this.FolderListDragDrop);
			this.folderList.DragEnter += new System.Windows.Forms.DragEventHandler(this.FolderListDragEnter);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.b_moveup,
			this.b_movedown});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(129, 48);
			this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuOpening);
			// 
			// b_moveup
			// 
			this.b_moveup.Name = "b_moveup";
			this.b_moveup.Size = new System.Drawing.Size(128, 22);
			this.b_moveup.Text = "Move &Up";
			this.b_moveup.Click += new System.EventHandler(this.B_moveupClick);
			// 
			// b_movedown
			// 
			this.b_movedown.Name = "b_movedown";
			this.b_movedown.Size = new System.Drawing.Size(128, 22);
			this.b_movedown.Text = "Move &Down";
			this.b_movedown.Click += new System.EventHandler(this.B_movedownClick);
			// 
			// imageS
			// 
			this.imageS.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageS.ImageStream")));
			this.imageS.TransparentColor = System.Drawing.Color.White;
			this.imageS.Images.SetKeyName(0, "folder");
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.bClearList);
			this.panel2.Controls.Add(this.bRemoveInvalid);
			this.panel2.Controls.Add(this.bAdd);
			this.panel2.Controls.Add(this.bRemoveSel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(213, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(137, 170);
			this.panel2.TabIndex = 2;
			// 
			// bClearList
			// 
			this.bClearList.Location = new System.Drawing.Point(6, 112);
			this.bClearList.Name = "bClearList";
			this.bClearList.Size = new System.Drawing.Size(128, 23);
			this.bClearList.TabIndex = 7;
			this.bClearList.Text = "Clear List";
			this.bClearList.UseVisualStyleBackColor = true;
			this.bClearList.Click += new System.EventHandler(this.BClearListClick);
			// 
			// bRemoveInvalid
			// 
			this.bRemoveInvalid.Location = new System.Drawing.Point(6, 83);
			this.bRemoveInvalid.Name = "bRemoveInvalid";
			this.bRemoveInvalid.Size = new System.Drawing.Size(128, 23);
			this.bRemoveInvalid.TabIndex = 6;
			this.bRemoveInvalid.Text = "Remove Invalid";
			this.bRemoveInvalid.UseVisualStyleBackColor = true;
			this.bRemoveInvalid.Click += new System.EventHandler(this.BRemoveInvalidClick);
			// 
			// bAdd
			// 
			this.bAdd.Location = new System.Drawing.Point(5, 8);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(128, 33);
			this.bAdd.TabIndex = 5;
			this.bAdd.Text = "Add";
			this.bAdd.UseVisualStyleBackColor = true;
			this.bAdd.Click += new System.EventHandler(this.BAddClick);
			// 
			// bRemoveSel
			// 
			this.bRemoveSel.Location = new System.Drawing.Point(5, 52);
			this.bRemoveSel.Name = "bRemoveSel";
			this.bRemoveSel.Size = new System.Drawing.Size(128, 25);
			this.bRemoveSel.TabIndex = 4;
			this.bRemoveSel.Text = "Remove Selected";
			this.bRemoveSel.UseVisualStyleBackColor = true;
			this.bRemoveSel.Click += new System.EventHandler(this.BRemoveSelClick);
			// 
			// FolderSelectPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.folderList);
			this.Controls.Add(this.panel2);
			this.Name = "FolderSelectPanel";
			this.Size = new System.Drawing.Size(350, 170);
			this.Load += new System.EventHandler(this.FolderSelectPanelLoad);
			this.contextMenu.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
