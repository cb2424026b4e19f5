/*
 * Builds the interface settings page, which holds a toolbar skin chooser, an import-skin button
 * and two show options, and writes every choice straight into the settings on CoreFormQZL.form.
 * The skin chooser is created lazily by initalizeSkinPicker: a SkinPicker on XP or higher,
 * otherwise a plain ComboBox filled from the Skins folder. LoadPanel is the entry point and must
 * run before the page is shown, because it creates the chooser, makes the parent form topmost and
 * loads the current option values. The Back button undoes the topmost state and sends the page
 * behind its siblings.
 */
using System;
using Cake3;
using PickersDemo;
using System.Windows.Forms;

namespace qzLite.Controls.Settings
{
	/// <summary>
	/// Description of InterfacePanel.
	/// </summary>
	public class InterfacePanel : UserControl
	{
		/// <summary>
		/// At most one of these two chooser fields is ever non-null, because the one created
		/// depends on Win32.isXPUp; the handlers and the Load event check which one exists.
		/// </summary>
		SkinPicker skinPicker1 = null;
		ComboBox skinPicker = null;

		#region Designer Code
		System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox opt_TaskBar;
		private System.Windows.Forms.CheckBox opt_TrayMode;
		private System.Windows.Forms.GroupBox gShow;
		private System.Windows.Forms.OpenFileDialog openSkinDialog;
		private System.Windows.Forms.Button bImportSkin;
		private System.Windows.Forms.Label lbl_Toolbar;
		private System.Windows.Forms.Panel BasePanel;
		private System.Windows.Forms.Button bBack;
		private System.Windows.Forms.Panel HeaderRightPanel;
		private System.Windows.Forms.Label lbl_changeinterface;
		private System.Windows.Forms.Panel HeaderPanel;
		private System.Windows.Forms.GroupBox gInterface;
		#endregion
		
		public void initalizeSkinPicker()
		{
			// This guard makes repeated LoadPanel calls harmless, so a second call does not add
			// another chooser to BasePanel.
			if (skinPicker1 != null || skinPicker != null) return;
			if (Win32.isXPUp())
			{
				skinPicker1 = new PickersDemo.SkinPicker();
				skinPicker1.BackColor = System.Drawing.SystemColors.Window;
				skinPicker1.ForeColor = System.Drawing.SystemColors.WindowText;
				skinPicker1.Location = new System.Drawing.Point(156, 6);
				skinPicker1.Name = "skinPicker1";
				skinPicker1.Size = new System.Drawing.Size(155, 22);
				skinPicker1.TabIndex = 5;
				skinPicker1.ValueChanged += new System.EventHandler(SkinPicker1ValueChanged);
				BasePanel.Controls.Add(skinPicker1);
			}
			else
			{
				skinPicker = new ComboBox();
				skinPicker.BackColor = System.Drawing.SystemColors.Window;
				skinPicker.ForeColor = System.Drawing.SystemColors.WindowText;
				skinPicker.Location = new System.Drawing.Point(156, 6);
				skinPicker.Name = "skinPicker1";
				skinPicker.Size = new System.Drawing.Size(155, 22);
				skinPicker.TabIndex = 5;
				// DropDownList stops the user from typing a skin name that has no matching file.
				skinPicker.DropDownStyle = ComboBoxStyle.DropDownList;

				// populate listing
				skinPicker.Items.Clear();
				// Each skin name is the bitmap's file name without path or extension, sorted, so
				// "Skins\Blue.bmp" appears as "Blue".
				System.Collections.Generic.List<String> fList = Utils.PollFileList(Utils.GetProgramPath() + @"Skins\*.bmp", false);
				fList.Sort();
				foreach(string fname in fList)
				{
					skinPicker.Items.Add(Utils.RemoveFileExt(Utils.ExtractFileName(fname)));
				}
				// The current skin is selected before the handler is attached, so this first
				// selection does not write ToolbarSkin back.
				skinPicker.Text = CoreFormQZL.form.ToolbarSkin;
				skinPicker.SelectedValueChanged += new System.EventHandler(SkinPickerValueChanged);
				BasePanel.Controls.Add(skinPicker);
			}
			
		}
		
		public InterfacePanel()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		public void LoadPanel()
		{
			// The parent stays topmost while this page is open; BBackClick clears it again, so the
			// two calls must stay paired.
			this.ParentForm.TopMost = true;
			initalizeSkinPicker();
			opt_TrayMode.Enabled=Win32.isXPUp(); // only on xp or higher
			opt_TaskBar.Enabled=Win32.isXPUp(); // only on xp or higher
			// These checkboxes start hidden in InitializeComponent, and their handlers do not
			// check Enabled, so setting Checked here can write the same values back to the form.
			opt_TrayMode.Checked=CoreFormQZL.form.TrayMode;
			opt_TaskBar.Checked=CoreFormQZL.form.TaskBar;
		}
		
		private void BBackClick(object sender, EventArgs e)
		{
			this.ParentForm.TopMost = false;
			this.SendToBack();
		}
		/// <summary>
		/// This runs on the control's Load event. It only syncs the XP chooser, and only once that
		/// chooser exists and the main form is set.
		/// </summary>
		void InterfacePanelLoad(object sender, EventArgs e)
		{
			if (skinPicker1 != null && CoreFormQZL.form != null) skinPicker1.Value = CoreFormQZL.form.ToolbarSkin;
		}
		void SkinPicker1ValueChanged(object sender, EventArgs e)
		{
			CoreFormQZL.form.ToolbarSkin = skinPicker1.Value;
		}
		void SkinPickerValueChanged(object sender, System.EventArgs e)
		{
			CoreFormQZL.form.ToolbarSkin = skinPicker.Text;
		}
		void BImportSkinClick(object sender, EventArgs e)
		{
			if (openSkinDialog.ShowDialog() == DialogResult.OK)
			Utils.Run( Utils.GetProgramPath()+"qzShlExt.exe", "/importskin \""+openSkinDialog.FileName+"\"");
		}
		void BasePanelClick(object sender, EventArgs e)
		{
			
		}
		void Opt_TrayModeCheckedChanged(object sender, EventArgs e)
		{
			CoreFormQZL.form.TrayMode=opt_TrayMode.Checked;
		}
		void Opt_TaskBarCheckedChanged(object sender, EventArgs e)
		{
			CoreFormQZL.form.TaskBar=opt_TaskBar.Checked;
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
			this.gInterface = new System.Windows.Forms.GroupBox();
			this.BasePanel = new System.Windows.Forms.Panel();
			this.gShow = new System.Windows.Forms.GroupBox();
			this.opt_TrayMode = new System.Windows.Forms.CheckBox();
			this.opt_TaskBar = new System.Windows.Forms.CheckBox();
			this.bImportSkin = new System.Windows.Forms.Button();
			this.lbl_Toolbar = new System.Windows.Forms.Label();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.lbl_changeinterface = new System.Windows.Forms.Label();
			this.HeaderRightPanel = new System.Windows.Forms.Panel();
			this.bBack = new System.Windows.Forms.Button();
			this.openSkinDialog = new System.Windows.Forms.OpenFileDialog();
			this.gInterface.SuspendLayout();
			this.BasePanel.SuspendLayout();
			this.gShow.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.HeaderRightPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// gInterface
			// 
			this.gInterface.Controls.Add(this.BasePanel);
			this.gInterface.Controls.Add(this.HeaderPanel);
			this.gInterface.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gInterface.Location = new System.Drawing.Point(0, 0);
			this.gInterface.Name = "gInterface";
			this.gInterface.Size = new System.Drawing.Size(360, 220);
			this.gInterface.TabIndex = 0;
			this.gInterface.TabStop = false;
			this.gInterface.Text = "Settings - Interface";
			// 
			// BasePanel
			// 
			this.BasePanel.Controls.Add(this.gShow);
			this.BasePanel.Controls.Add(this.bImportSkin);
			this.BasePanel.Controls.Add(this.lbl_Toolbar);
			this.BasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BasePanel.Location = new System.Drawing.Point(3, 45);
			this.BasePanel.Name = "BasePanel";
			this.BasePanel.Size = new System.Drawing.Size(354, 172);
			this.BasePanel.TabIndex = 7;
			this.BasePanel.Click += new System.EventHandler(this.BasePanelClick);
			// 
			// gShow
			// 
			this.gShow.Controls.Add(this.opt_TrayMode);
			this.gShow.Controls.Add(this.opt_TaskBar);
			this.gShow.Location = new System.Drawing.Point(3, 77);
			this.gShow.Name = "gShow";
			this.gShow.Size = new System.Drawing.Size(348, 42);
			this.gShow.TabIndex = 9;
			this.gShow.TabStop = false;
			this.gShow.Text = "Show";
			// 
			// opt_TrayMode
			// 
			this.opt_TrayMode.Location = new System.Drawing.Point(6, 11);
			this.opt_TrayMode.Name = "opt_TrayMode";
			this.opt_TrayMode.Size = new System.Drawing.Size(163, 24);
			this.opt_TrayMode.TabIndex = 7;
			this.opt_TrayMode.Text = "Tray Icon";
			this.opt_TrayMode.UseVisualStyleBackColor = true;
			this.opt_TrayMode.Visible = false;
			this.opt_TrayMode.CheckedChanged += new System.EventHandler(this.Opt_TrayModeCheckedChanged);
			// 
			// opt_TaskBar
			// 
			this.opt_TaskBar.Location = new System.Drawing.Point(175, 11);
			this.opt_TaskBar.Name = "opt_TaskBar";
			this.opt_TaskBar.Size = new System.Drawing.Size(168, 24);
			this.opt_TaskBar.TabIndex = 8;
			this.opt_TaskBar.Text = "Task bar";
			this.opt_TaskBar.UseVisualStyleBackColor = true;
			this.opt_TaskBar.Visible = false;
			this.opt_TaskBar.CheckedChanged += new System.EventHandler(this.Opt_TaskBarCheckedChanged);
			// 
			// bImportSkin
			// 
			this.bImportSkin.Location = new System.Drawing.Point(156, 48);
			this.bImportSkin.Name = "bImportSkin";
			this.bImportSkin.Size = new System.Drawing.Size(155, 23);
			this.bImportSkin.TabIndex = 6;
			this.bImportSkin.Text = "Import Toolbar Skin";
			this.bImportSkin.UseVisualStyleBackColor = true;
			this.bImportSkin.Click += new System.EventHandler(this.BImportSkinClick);
			// 
			// lbl_Toolbar
			// 
			this.lbl_Toolbar.Location = new System.Drawing.Point(3, 3);
			this.lbl_Toolbar.Name = "lbl_Toolbar";
			this.lbl_Toolbar.Size = new System.Drawing.Size(100, 34);
			this.lbl_Toolbar.TabIndex = 4;
			this.lbl_Toolbar.Text = "Toolbar skin : ";
			this.lbl_Toolbar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.lbl_changeinterface);
			this.HeaderPanel.Controls.Add(this.HeaderRightPanel);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(3, 18);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(354, 27);
			this.HeaderPanel.TabIndex = 6;
			// 
			// lbl_changeinterface
			// 
			this.lbl_changeinterface.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_changeinterface.Location = new System.Drawing.Point(0, 0);
			this.lbl_changeinterface.Name = "lbl_changeinterface";
			this.lbl_changeinterface.Size = new System.Drawing.Size(241, 27);
			this.lbl_changeinterface.TabIndex = 8;
			this.lbl_changeinterface.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.bBack.TabIndex = 6;
			this.bBack.Text = "Back";
			this.bBack.UseVisualStyleBackColor = true;
			this.bBack.Click += new System.EventHandler(this.BBackClick);
			// 
			// openSkinDialog
			// 
			this.openSkinDialog.Filter = "Skin file (*.bmp, *.psf)|*.bmp;*.psf";
			// 
			// InterfacePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gInterface);
			this.Name = "InterfacePanel";
			this.Size = new System.Drawing.Size(360, 220);
			this.Load += new System.EventHandler(this.InterfacePanelLoad);
			this.gInterface.ResumeLayout(false);
			this.BasePanel.ResumeLayout(false);
			this.gShow.ResumeLayout(false);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderRightPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
