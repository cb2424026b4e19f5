namespace qzLite.Controls
{
	partial class FilePicker9x : FilePickerAbstract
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilePicker9x));
			this.panel2 = new System.Windows.Forms.Panel();
			this.FileList = new FileList();
			this.TopPanel = new System.Windows.Forms.Panel();
			this.bBrowse = new System.Windows.Forms.Button();
			this.bUp = new System.Windows.Forms.Button();
			this.DirectoryBox = new System.Windows.Forms.TextBox();
			this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.panel2.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.FileList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 37);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(5);
			this.panel2.Size = new System.Drawing.Size(214, 229);
			this.panel2.TabIndex = 11;
			// 
			// FileList
			// 
			this.FileList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FileList.Location = new System.Drawing.Point(5, 5);
			this.FileList.Name = "FileList";
			this.FileList.Size = new System.Drawing.Size(204, 219);
			this.FileList.TabIndex = 0;
			this.FileList.DoubleClick += new System.EventHandler(this.FileListDoubleClick);
			// 
			// TopPanel
			// 
			this.TopPanel.Controls.Add(this.bBrowse);
			this.TopPanel.Controls.Add(this.bUp);
			this.TopPanel.Controls.Add(this.DirectoryBox);
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPanel.Location = new System.Drawing.Point(0, 0);
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Padding = new System.Windows.Forms.Padding(5);
			this.TopPanel.Size = new System.Drawing.Size(214, 37);
			this.TopPanel.TabIndex = 10;
			// 
			// bBrowse
			// 
			this.bBrowse.Dock = System.Windows.Forms.DockStyle.Right;
			this.bBrowse.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.bBrowse.Location = new System.Drawing.Point(149, 5);
			this.bBrowse.Name = "bBrowse";
			this.bBrowse.Size = new System.Drawing.Size(30, 27);
			this.bBrowse.TabIndex = 14;
			this.bBrowse.Text = "...";
			this.bBrowse.UseVisualStyleBackColor = true;
			this.bBrowse.Click += new System.EventHandler(this.BBrowseClick);
			// 
			// bUp
			// 
			this.bUp.Dock = System.Windows.Forms.DockStyle.Right;
			this.bUp.Image = ((System.Drawing.Image)(resources.GetObject("bUp.Image")));
			this.bUp.Location = new System.Drawing.Point(179, 5);
			this.bUp.Name = "bUp";
			this.bUp.Size = new System.Drawing.Size(30, 27);
			this.bUp.TabIndex = 13;
			this.bUp.UseVisualStyleBackColor = true;
			this.bUp.Click += new System.EventHandler(this.BUpClick);
			// 
			// DirectoryBox
			// 
			this.DirectoryBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DirectoryBox.Location = new System.Drawing.Point(5, 5);
			this.DirectoryBox.Name = "DirectoryBox";
			this.DirectoryBox.Size = new System.Drawing.Size(204, 22);
			this.DirectoryBox.TabIndex = 12;
			this.DirectoryBox.TextChanged += new System.EventHandler(this.DirectoryBoxTextChanged);
			// 
			// FilePicker9x
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.TopPanel);
			this.Name = "FilePicker9x";
			this.Size = new System.Drawing.Size(214, 266);
			this.panel2.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.TopPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.FolderBrowserDialog folderDialog;
		private System.Windows.Forms.TextBox DirectoryBox;
		private System.Windows.Forms.Button bUp;
		private System.Windows.Forms.Button bBrowse;
		private System.Windows.Forms.Panel TopPanel;
		private FileList FileList;
		private System.Windows.Forms.Panel panel2;
	}
}
