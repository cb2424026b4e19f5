using System;
using System.Windows.Forms;
namespace qzLite.Controls.Settings
{
	/// <summary>
	/// Description of DirectoryPanel.
	/// </summary>
	public class DirectoryPanel : UserControl
	{
		/// <summary>
		/// Set once the parent form's FormClosed is hooked, so it is hooked only once.
		/// </summary>
		bool closeHooked = false;
		
		#region Designer Code
		private System.ComponentModel.IContainer components = null;
		private qzLite.Controls.FolderSelectPanel folderSelectPanel;
		private System.Windows.Forms.Button bBack;
		private System.Windows.Forms.Panel HeaderRightPanel;
		private System.Windows.Forms.Label lbl_changedirectory;
		private System.Windows.Forms.Panel HeaderPanel;
		private System.Windows.Forms.GroupBox gDirectory;
		#endregion
		
		public DirectoryPanel()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
		}
		
		/// <summary>
		/// The folders are the extract destinations that ExtractPanel lists. They are written
		/// back on Back and when the settings form closes.
		/// </summary>
		public void LoadPanel()
		{
			folderSelectPanel.DirectoryList = CoreFormQZL.form.ExtractMRUList;
			if (!closeHooked)
			{
				this.ParentForm.FormClosed += new FormClosedEventHandler(ParentFormClosed);
				closeHooked = true;
			}
		}
		
		void SavePanel()
		{
			CoreFormQZL.form.ExtractMRUList = folderSelectPanel.DirectoryList;
		}
		
		private void BBackClick(object sender, EventArgs e)
		{
			SavePanel();
			this.SendToBack();
		}
		
		void ParentFormClosed(object sender, FormClosedEventArgs e)
		{
			SavePanel();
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
			this.gDirectory = new System.Windows.Forms.GroupBox();
			this.folderSelectPanel = new qzLite.Controls.FolderSelectPanel();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.lbl_changedirectory = new System.Windows.Forms.Label();
			this.HeaderRightPanel = new System.Windows.Forms.Panel();
			this.bBack = new System.Windows.Forms.Button();
			this.gDirectory.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.HeaderRightPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// gDirectory
			// 
			this.gDirectory.Controls.Add(this.folderSelectPanel);
			this.gDirectory.Controls.Add(this.HeaderPanel);
			this.gDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gDirectory.Location = new System.Drawing.Point(0, 0);
			this.gDirectory.Name = "gDirectory";
			this.gDirectory.Size = new System.Drawing.Size(360, 220);
			this.gDirectory.TabIndex = 0;
			this.gDirectory.TabStop = false;
			this.gDirectory.Text = "Settings - Directory";
			// 
			// folderSelectPanel
			// 
			this.folderSelectPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.folderSelectPanel.Location = new System.Drawing.Point(3, 45);
			this.folderSelectPanel.Name = "folderSelectPanel";
			this.folderSelectPanel.Size = new System.Drawing.Size(354, 172);
			this.folderSelectPanel.TabIndex = 9;
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.lbl_changedirectory);
			this.HeaderPanel.Controls.Add(this.HeaderRightPanel);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(3, 18);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(354, 27);
			this.HeaderPanel.TabIndex = 8;
			// 
			// lbl_changedirectory
			// 
			this.lbl_changedirectory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_changedirectory.Location = new System.Drawing.Point(0, 0);
			this.lbl_changedirectory.Name = "lbl_changedirectory";
			this.lbl_changedirectory.Size = new System.Drawing.Size(241, 27);
			this.lbl_changedirectory.TabIndex = 8;
			this.lbl_changedirectory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			// DirectoryPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gDirectory);
			this.Name = "DirectoryPanel";
			this.Size = new System.Drawing.Size(360, 220);
			this.gDirectory.ResumeLayout(false);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderRightPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
