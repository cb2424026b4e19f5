namespace qzLite.Controls
{
	partial class FileList : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileList));
			this.imageL = new System.Windows.Forms.ImageList(this.components);
			this.imageS = new System.Windows.Forms.ImageList(this.components);
			this.listView = new System.Windows.Forms.ListView();
			this.name = new System.Windows.Forms.ColumnHeader();
			this.type = new System.Windows.Forms.ColumnHeader();
			this.size = new System.Windows.Forms.ColumnHeader();
			this.time = new System.Windows.Forms.ColumnHeader();
			this.folder = new System.Windows.Forms.ColumnHeader();
			this.imageThumbnail = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// imageL
			// 
			this.imageL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageL.ImageStream")));
			this.imageL.TransparentColor = System.Drawing.Color.Transparent;
			this.imageL.Images.SetKeyName(0, "AtoZ");
			this.imageL.Images.SetKeyName(1, "ZtoA");
			this.imageL.Images.SetKeyName(2, "folder");
			// 
			// imageS
			// 
			this.imageS.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageS.ImageStream")));
			this.imageS.TransparentColor = System.Drawing.Color.White;
			this.imageS.Images.SetKeyName(0, "AtoZ");
			this.imageS.Images.SetKeyName(1, "ZtoA");
			this.imageS.Images.SetKeyName(2, "folder");
			// 
			// listView
			// 
			this.listView.AllowDrop = true;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.name,
			this.type,
			this.size,
			this.time,
			this.folder});
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.LargeImageList = this.imageL;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(424, 410);
			this.listView.SmallImageList = this.imageS;
			this.listView.TabIndex = 4;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListViewDragDrop);
			this.listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ListViewItemSelectionChanged);
			this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.ListViewDragEnter);
			this.listView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ListViewItemDrag);
			// 
			// name
			// 
			this.name.Text = "File name";
			this.name.Width = 200;
			// 
			// type
			// 
			this.type.Text = "Type";
			this.type.Width = 100;
			// 
			// size
			// 
			this.size.Text = "Size";
			// 
			// time
			// 
			this.time.Text = "Time";
			this.time.Width = 150;
			// 
			// folder
			// 
			this.folder.Text = "Folder";
			this.folder.Width = 300;
			// 
			// imageThumbnail
			// 
			this.imageThumbnail.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageThumbnail.ImageStream")));
			this.imageThumbnail.TransparentColor = System.Drawing.Color.White;
			this.imageThumbnail.Images.SetKeyName(0, "AtoZ");
			this.imageThumbnail.Images.SetKeyName(1, "ZtoA");
			this.imageThumbnail.Images.SetKeyName(2, "folder");
			// 
			// FileList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView);
			this.Name = "FileList";
			this.Size = new System.Drawing.Size(424, 410);
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.ImageList imageThumbnail;
		private System.Windows.Forms.ColumnHeader folder;
		private System.Windows.Forms.ImageList imageS;
		private System.Windows.Forms.ImageList imageL;
		private System.Windows.Forms.ColumnHeader time;
		private System.Windows.Forms.ColumnHeader size;
		private System.Windows.Forms.ColumnHeader type;
		private System.Windows.Forms.ColumnHeader name;
		private System.Windows.Forms.ListView listView;
	}
}
