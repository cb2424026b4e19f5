using System;
using System.Windows.Forms;
namespace qzLite
{
	public partial class Setting_sc
	{
		private System.ComponentModel.IContainer components;
		private qzLite.Controls.Settings.CachePanel cachePanel;
		private qzLite.Controls.Settings.ShellPanel shellPanel;
		private qzLite.Controls.Settings.InterfacePanel interfacePanel;
		private qzLite.Controls.Settings.DirectoryPanel directoryPanel;
		private System.Windows.Forms.Label lbl_headerText;
		private System.Windows.Forms.Button bBack;
		private System.Windows.Forms.Panel HeaderRightPanel;
		private System.Windows.Forms.Panel HeaderPanel;
		private System.Windows.Forms.GroupBox settingsPanel;
		private System.Windows.Forms.ImageList imageL;
		private System.Windows.Forms.ListView lvSettingsItems;
		private qzLite.Controls.TranslationPanel translationPanel;
		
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting_sc));
			this.translationPanel = new qzLite.Controls.TranslationPanel();
			this.settingsPanel = new System.Windows.Forms.GroupBox();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.lbl_headerText = new System.Windows.Forms.Label();
			this.HeaderRightPanel = new System.Windows.Forms.Panel();
			this.bBack = new System.Windows.Forms.Button();
			this.lvSettingsItems = new System.Windows.Forms.ListView();
			this.imageL = new System.Windows.Forms.ImageList(this.components);
			this.directoryPanel = new qzLite.Controls.Settings.DirectoryPanel();
			this.interfacePanel = new qzLite.Controls.Settings.InterfacePanel();
			this.shellPanel = new qzLite.Controls.Settings.ShellPanel();
			this.cachePanel = new qzLite.Controls.Settings.CachePanel();
			this.settingsPanel.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.HeaderRightPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// translationPanel
			// 
			this.translationPanel.Location = new System.Drawing.Point(3, 163);
			this.translationPanel.Name = "translationPanel";
			this.translationPanel.Size = new System.Drawing.Size(94, 58);
			this.translationPanel.TabIndex = 0;
			// 
			// settingsPanel
			// 
			this.settingsPanel.Controls.Add(this.HeaderPanel);
			this.settingsPanel.Controls.Add(this.lvSettingsItems);
			this.settingsPanel.Location = new System.Drawing.Point(0, 1);
			this.settingsPanel.Name = "settingsPanel";
			this.settingsPanel.Size = new System.Drawing.Size(361, 70);
			this.settingsPanel.TabIndex = 2;
			this.settingsPanel.TabStop = false;
			this.settingsPanel.Text = "Settings";
			this.settingsPanel.SizeChanged += new System.EventHandler(this.SettingsPanelSizeChanged);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.lbl_headerText);
			this.HeaderPanel.Controls.Add(this.HeaderRightPanel);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(3, 18);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(355, 27);
			this.HeaderPanel.TabIndex = 6;
			// 
			// lbl_headerText
			// 
			this.lbl_headerText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_headerText.Location = new System.Drawing.Point(0, 0);
			this.lbl_headerText.Name = "lbl_headerText";
			this.lbl_headerText.Size = new System.Drawing.Size(242, 27);
			this.lbl_headerText.TabIndex = 2;
			this.lbl_headerText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// HeaderRightPanel
			// 
			this.HeaderRightPanel.Controls.Add(this.bBack);
			this.HeaderRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.HeaderRightPanel.Location = new System.Drawing.Point(242, 0);
			this.HeaderRightPanel.Name = "HeaderRightPanel";
			this.HeaderRightPanel.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.HeaderRightPanel.Size = new System.Drawing.Size(113, 27);
			this.HeaderRightPanel.TabIndex = 0;
			// 
			// bBack
			// 
			this.bBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bBack.Location = new System.Drawing.Point(3, 3);
			this.bBack.Name = "bBack";
			this.bBack.Size = new System.Drawing.Size(107, 24);
			this.bBack.TabIndex = 6;
			this.bBack.Text = "Back";
			this.bBack.UseVisualStyleBackColor = true;
			this.bBack.Click += new System.EventHandler(this.BBackClick);
			// 
			// lvSettingsItems
			// 
			this.lvSettingsItems.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lvSettingsItems.LargeImageList = this.imageL;
			this.lvSettingsItems.Location = new System.Drawing.Point(3, 32);
			this.lvSettingsItems.MultiSelect = false;
			this.lvSettingsItems.Name = "lvSettingsItems";
			this.lvSettingsItems.Size = new System.Drawing.Size(355, 35);
			this.lvSettingsItems.TabIndex = 0;
			this.lvSettingsItems.UseCompatibleStateImageBehavior = false;
			this.lvSettingsItems.DoubleClick += new System.EventHandler(this.LvSettingsItemsDoubleClick);
			// 
			// imageL
			// 
			this.imageL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageL.ImageStream")));
			this.imageL.TransparentColor = System.Drawing.Color.Transparent;
			this.imageL.Images.SetKeyName(0, "Language");
			this.imageL.Images.SetKeyName(1, "Shell");
			this.imageL.Images.SetKeyName(2, "Directory");
			this.imageL.Images.SetKeyName(3, "Bookmark");
			this.imageL.Images.SetKeyName(4, "Interface");
			this.imageL.Images.SetKeyName(5, "Cache");
			// 
			// directoryPanel
			// 
			this.directoryPanel.Location = new System.Drawing.Point(103, 163);
			this.directoryPanel.Name = "directoryPanel";
			this.directoryPanel.Size = new System.Drawing.Size(102, 58);
			this.directoryPanel.TabIndex = 3;
			// 
			// interfacePanel
			// 
			this.interfacePanel.Location = new System.Drawing.Point(211, 163);
			this.interfacePanel.Name = "interfacePanel";
			this.interfacePanel.Size = new System.Drawing.Size(98, 64);
			this.interfacePanel.TabIndex = 4;
			// 
			// shellPanel
			// 
			this.shellPanel.Location = new System.Drawing.Point(305, 163);
			this.shellPanel.Name = "shellPanel";
			this.shellPanel.Size = new System.Drawing.Size(98, 132);
			this.shellPanel.TabIndex = 5;
			// 
			// cachePanel
			// 
			this.cachePanel.Location = new System.Drawing.Point(3, 227);
			this.cachePanel.Name = "cachePanel";
			this.cachePanel.Size = new System.Drawing.Size(99, 74);
			this.cachePanel.TabIndex = 6;
			// 
			// Setting_sc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(423, 257);
			this.Controls.Add(this.cachePanel);
			this.Controls.Add(this.shellPanel);
			this.Controls.Add(this.interfacePanel);
			this.Controls.Add(this.directoryPanel);
			this.Controls.Add(this.settingsPanel);
			this.Controls.Add(this.translationPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "Setting_sc";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "qzLite3";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Setting_scFormClosed);
			this.Load += new System.EventHandler(this.Setting_scLoad);
			this.settingsPanel.ResumeLayout(false);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderRightPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
