/*
 * A settings page with one check box that mirrors the shared CoreFormQZL.form.RemoveTempFile
 * setting. LoadPanel copies the stored value into the box, and each user toggle is written
 * straight back to that setting. Back only sends the page behind its siblings, and nothing is
 * saved at that point because changes are applied as they happen.
 */
using System;
using System.Windows.Forms;
namespace qzLite.Controls.Settings
{
	/// <summary>
	/// Description of CachePanel.
	/// </summary>
	public class CachePanel : UserControl
	{
		
		#region Designer Code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox opt_RemoveTempFile;
		private System.Windows.Forms.Button bBack;
		private System.Windows.Forms.Panel HeaderRightPanel;
		private System.Windows.Forms.Label lbl_changecache;
		private System.Windows.Forms.Panel HeaderPanel;
		private System.Windows.Forms.GroupBox gCache;
		#endregion
		
		public CachePanel()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
		}
		
		private void BBackClick(object sender, EventArgs e)
		{
			// SendToBack only changes the z-order, so the panel is not closed or disposed and
			// whichever sibling is now in front shows.
			this.SendToBack();
		}
		
		/// <summary>
		/// The box is disabled while its state is read, so loading does not write it back.
		/// </summary>
		public void LoadPanel()
		{
			opt_RemoveTempFile.Enabled=false;
			opt_RemoveTempFile.Checked=CoreFormQZL.form.RemoveTempFile;
			// Re-enabling the box does not raise CheckedChanged, so no write-back happens here.
			opt_RemoveTempFile.Enabled=true;
		}
		
		void Opt_RemoveTempFileCheckedChanged(object sender, EventArgs e)
		{
			if (!opt_RemoveTempFile.Enabled) return;
			// This runs on every toggle, so the panel has no separate save step.
			CoreFormQZL.form.RemoveTempFile=opt_RemoveTempFile.Checked;
		}
		
		#region Component Designer generated code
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
			this.gCache = new System.Windows.Forms.GroupBox();
			this.opt_RemoveTempFile = new System.Windows.Forms.CheckBox();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.lbl_changecache = new System.Windows.Forms.Label();
			this.HeaderRightPanel = new System.Windows.Forms.Panel();
			this.bBack = new System.Windows.Forms.Button();
			this.gCache.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.HeaderRightPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// gCache
			// 
			this.gCache.Controls.Add(this.opt_RemoveTempFile);
			this.gCache.Controls.Add(this.HeaderPanel);
			this.gCache.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gCache.Location = new System.Drawing.Point(0, 0);
			this.gCache.Name = "gCache";
			this.gCache.Size = new System.Drawing.Size(360, 220);
			this.gCache.TabIndex = 0;
			this.gCache.TabStop = false;
			this.gCache.Text = "Settings - Cache";
			// 
			// opt_RemoveTempFile
			// 
			this.opt_RemoveTempFile.Location = new System.Drawing.Point(6, 61);
			this.opt_RemoveTempFile.Name = "opt_RemoveTempFile";
			this.opt_RemoveTempFile.Size = new System.Drawing.Size(307, 24);
			this.opt_RemoveTempFile.TabIndex = 9;
			this.opt_RemoveTempFile.Text = "Remove temporary files on exit";
			this.opt_RemoveTempFile.UseVisualStyleBackColor = true;
			this.opt_RemoveTempFile.CheckedChanged += new System.EventHandler(this.Opt_RemoveTempFileCheckedChanged);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.lbl_changecache);
			this.HeaderPanel.Controls.Add(this.HeaderRightPanel);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(3, 18);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(354, 27);
			this.HeaderPanel.TabIndex = 8;
			// 
			// lbl_changecache
			// 
			this.lbl_changecache.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_changecache.Location = new System.Drawing.Point(0, 0);
			this.lbl_changecache.Name = "lbl_changecache";
			this.lbl_changecache.Size = new System.Drawing.Size(241, 27);
			this.lbl_changecache.TabIndex = 8;
			this.lbl_changecache.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// HeaderRightPanel
			// 
			this.HeaderRightPanel.Controls.Add(this.bBack);
			this.HeaderRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.HeaderRightPanel.Location = new System.Drawing.Point(241, 0);
			this.HeaderRightPanel.Name = "HeaderRightPanel";
			this.HeaderRightPanel.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.HeaderRightPanel.Size = new System.Drawing.Size(113, 27);
			this.HeaderRightPanel.TabIndex = 6;
			// 
			// bBack
			// 
			this.bBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bBack.Location = new System.Drawing.Point(3, 3);
			this.bBack.Name = "bBack";
			this.bBack.Size = new System.Drawing.Size(107, 24);
			this.bBack.TabIndex = 8;
			this.bBack.Text = "Back";
			this.bBack.UseVisualStyleBackColor = true;
			this.bBack.Click += new System.EventHandler(this.BBackClick);
			// 
			// CachePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gCache);
			this.Name = "CachePanel";
			this.Size = new System.Drawing.Size(360, 220);
			this.gCache.ResumeLayout(false);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderRightPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
