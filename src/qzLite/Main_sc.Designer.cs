using System;
using System.Windows.Forms;
namespace qzLite
{
	public partial class Main_sc
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem Open1;
		private System.Windows.Forms.ToolStripMenuItem OpenArchive1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem Add1;
		private System.Windows.Forms.ToolStripMenuItem Extract1;
		private System.Windows.Forms.ToolStripMenuItem Bookmarks1;
		private System.Windows.Forms.ToolStripMenuItem Windows1;
		private System.Windows.Forms.ToolStripMenuItem aToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem Settings1;
		private System.Windows.Forms.ListView lvArchive;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chSize;
		private System.Windows.Forms.ColumnHeader chDate;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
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
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.Open1 = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenArchive1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.Add1 = new System.Windows.Forms.ToolStripMenuItem();
			this.Extract1 = new System.Windows.Forms.ToolStripMenuItem();
			this.Bookmarks1 = new System.Windows.Forms.ToolStripMenuItem();
			this.Windows1 = new System.Windows.Forms.ToolStripMenuItem();
			this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Settings1 = new System.Windows.Forms.ToolStripMenuItem();
			this.lvArchive = new System.Windows.Forms.ListView();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chSize = new System.Windows.Forms.ColumnHeader();
			this.chDate = new System.Windows.Forms.ColumnHeader();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Open1,
			this.Add1,
			this.Extract1,
			this.Bookmarks1,
			this.Windows1,
			this.Settings1});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(560, 24);
			this.menuStrip.TabIndex = 0;
			// 
			// Open1
			// 
			this.Open1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.OpenArchive1,
			this.toolStripSeparator1});
			this.Open1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.Open1.Name = "Open1";
			this.Open1.Size = new System.Drawing.Size(48, 20);
			this.Open1.Text = "Open";
			this.Open1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// OpenArchive1
			// 
			this.OpenArchive1.Name = "OpenArchive1";
			this.OpenArchive1.Size = new System.Drawing.Size(152, 22);
			this.OpenArchive1.Text = "Open...";
			this.OpenArchive1.Click += new System.EventHandler(this.OpenArchive1Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// Add1
			// 
			this.Add1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.Add1.Name = "Add1";
			this.Add1.Size = new System.Drawing.Size(41, 20);
			this.Add1.Text = "Add";
			this.Add1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Add1.Click += new System.EventHandler(this.Add1Click);
			// 
			// Extract1
			// 
			this.Extract1.Enabled = false;
			this.Extract1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.Extract1.Name = "Extract1";
			this.Extract1.Size = new System.Drawing.Size(54, 20);
			this.Extract1.Text = "Extract";
			this.Extract1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Extract1.Click += new System.EventHandler(this.Extract1Click);
			// 
			// Bookmarks1
			// 
			this.Bookmarks1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.Bookmarks1.Name = "Bookmarks1";
			this.Bookmarks1.Size = new System.Drawing.Size(75, 20);
			this.Bookmarks1.Text = "Bookmarks";
			this.Bookmarks1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// Windows1
			// 
			this.Windows1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.aToolStripMenuItem});
			this.Windows1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.Windows1.Name = "Windows1";
			this.Windows1.Size = new System.Drawing.Size(68, 20);
			this.Windows1.Text = "Windows";
			this.Windows1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Windows1.DropDownOpening += new System.EventHandler(this.Windows1DropDownOpening);
			// 
			// aToolStripMenuItem
			// 
			this.aToolStripMenuItem.Name = "aToolStripMenuItem";
			this.aToolStripMenuItem.Size = new System.Drawing.Size(83, 22);
			this.aToolStripMenuItem.Text = "a";
			// 
			// Settings1
			// 
			this.Settings1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.Settings1.Name = "Settings1";
			this.Settings1.Size = new System.Drawing.Size(61, 20);
			this.Settings1.Text = "Settings";
			this.Settings1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.Settings1.Click += new System.EventHandler(this.Settings1Click);
			// 
			// lvArchive
			// 
			this.lvArchive.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chName,
			this.chSize,
			this.chDate});
			this.lvArchive.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvArchive.FullRowSelect = true;
			this.lvArchive.HideSelection = false;
			this.lvArchive.Location = new System.Drawing.Point(0, 24);
			this.lvArchive.Name = "lvArchive";
			this.lvArchive.Size = new System.Drawing.Size(560, 356);
			this.lvArchive.TabIndex = 1;
			this.lvArchive.UseCompatibleStateImageBehavior = false;
			this.lvArchive.View = System.Windows.Forms.View.Details;
			// 
			// chName
			// 
			this.chName.Text = "Name";
			this.chName.Width = 300;
			// 
			// chSize
			// 
			this.chSize.Text = "Size";
			this.chSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chSize.Width = 100;
			// 
			// chDate
			// 
			this.chDate.Text = "Date";
			this.chDate.Width = 170;
			// 
			// Main_sc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(560, 380);
			this.Controls.Add(this.lvArchive);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "Main_sc";
			this.Text = "qzLite3";
			this.Load += new System.EventHandler(this.Main_scLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_scFormClosing);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
