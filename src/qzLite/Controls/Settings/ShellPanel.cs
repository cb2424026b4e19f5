/*
 * Shows and changes how the program is integrated into the Windows shell: file association,
 * context menu and, on Vista only, preview handlers. LoadPanel reads the installed state through
 * qzUtils. Each checkbox handler then runs qzShlExt.exe with a register or unregister switch. The
 * checkboxes are disabled while LoadPanel sets their values, and every handler returns early when
 * its box is disabled, so loading the page never launches the tool.
 */
using System;
using Cake3;
using Common;
using qzLite.Components;
using System.Windows.Forms;
namespace qzLite.Controls.Settings
{
	/// <summary>
	/// Description of ShellPanel.
	/// </summary>
	public class ShellPanel : UserControl
	{
		
		#region Designer Code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox opt_previewhandlers;
		private System.Windows.Forms.CheckBox opt_associate;
		private System.Windows.Forms.CheckBox opt_contextmenu;
		private System.Windows.Forms.Button bBack;
		private System.Windows.Forms.Panel HeaderRightPanel;
		private System.Windows.Forms.Label lbl_changeinterface;
		private System.Windows.Forms.Panel HeaderPanel;
		private System.Windows.Forms.GroupBox gShell;
		#endregion
		
		public ShellPanel()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
		}
		
		private void BBackClick(object sender, EventArgs e)
		{
			this.SendToBack();
		}
		public void LoadPanel()
		{
			
			// The handlers check these Enabled flags. Disabling the boxes first keeps the Checked
			// assignments below from running qzShlExt.exe.
			opt_associate.Enabled=false;
			opt_contextmenu.Enabled=false;
			opt_previewhandlers.Enabled=false;
			opt_contextmenu.Checked=qzUtils.ContextMenuInstalled();
			opt_associate.Checked=qzUtils.AssociateInstalled();
			
			try
			{
				OperatingSystemVersion os = new OperatingSystemVersion();
				
				// The preview option is shown only when the OS is detected as Vista, and the
				// installed state is queried only in that case.
				opt_previewhandlers.Visible = (os.OSVersion == Common.OSVersion.WinVista);
				if (opt_previewhandlers.Visible)
				{
					opt_previewhandlers.Checked=qzUtils.PreviewHandlersInstalled();
				}
			}
			catch
			{
				// If version detection throws for any reason, the option stays hidden and the
				// panel still loads.
				opt_previewhandlers.Visible = false;
			}
			
			// The boxes are enabled again only after all values are set, so from here on user
			// clicks reach the handlers.
			opt_associate.Enabled=true;
			opt_contextmenu.Enabled=true;
			opt_previewhandlers.Enabled=true;

		}
		
		void Opt_associateCheckedChanged(object sender, EventArgs e)
		{
			// When the box is disabled, a programmatic change made by LoadPanel is ignored here.
			if (!opt_associate.Enabled) return;
			if (opt_associate.Checked)
				Utils.Run( Utils.GetProgramPath()+"qzShlExt.exe", "/associate");
			else Utils.Run( Utils.GetProgramPath()+"qzShlExt.exe", "/unassociate");
		}
		void Opt_contextmenuCheckedChanged(object sender, EventArgs e)
		{
			if (!opt_contextmenu.Enabled) return;
			if (opt_contextmenu.Checked)
				Utils.Run( Utils.GetProgramPath()+"qzShlExt.exe", "/reg contmenu");
			else Utils.Run( Utils.GetProgramPath()+"qzShlExt.exe", "/unreg contmenu");
		}
		void Opt_previewhandlersCheckedChanged(object sender, EventArgs e)
		{
			if (!opt_previewhandlers.Enabled) return;
			if (opt_previewhandlers.Checked)
				Utils.Run( Utils.GetProgramPath()+"qzShlExt.exe", "/reg arcprev");
			else Utils.Run( Utils.GetProgramPath()+"qzShlExt.exe", "/unreg arcprev");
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
			this.gShell = new System.Windows.Forms.GroupBox();
			this.opt_previewhandlers = new System.Windows.Forms.CheckBox();
			this.opt_contextmenu = new System.Windows.Forms.CheckBox();
			this.opt_associate = new System.Windows.Forms.CheckBox();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.lbl_changeinterface = new System.Windows.Forms.Label();
			this.HeaderRightPanel = new System.Windows.Forms.Panel();
			this.bBack = new System.Windows.Forms.Button();
			this.gShell.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.HeaderRightPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// gShell
			// 
			this.gShell.Controls.Add(this.opt_previewhandlers);
			this.gShell.Controls.Add(this.opt_contextmenu);
			this.gShell.Controls.Add(this.opt_associate);
			this.gShell.Controls.Add(this.HeaderPanel);
			this.gShell.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gShell.Location = new System.Drawing.Point(0, 0);
			this.gShell.Name = "gShell";
			this.gShell.Size = new System.Drawing.Size(360, 220);
			this.gShell.TabIndex = 0;
			this.gShell.TabStop = false;
			this.gShell.Text = "Settings - Shell";
			// 
			// opt_previewhandlers
			// 
			this.opt_previewhandlers.Location = new System.Drawing.Point(6, 101);
			this.opt_previewhandlers.Name = "opt_previewhandlers";
			this.opt_previewhandlers.Size = new System.Drawing.Size(307, 24);
			this.opt_previewhandlers.TabIndex = 11;
			this.opt_previewhandlers.Text = "Preview handlers";
			this.opt_previewhandlers.UseVisualStyleBackColor = true;
			this.opt_previewhandlers.Visible = false;
			this.opt_previewhandlers.CheckedChanged += new System.EventHandler(this.Opt_previewhandlersCheckedChanged);
			// 
			// opt_contextmenu
			// 
			this.opt_contextmenu.Location = new System.Drawing.Point(6, 80);
			this.opt_contextmenu.Name = "opt_contextmenu";
			this.opt_contextmenu.Size = new System.Drawing.Size(307, 24);
			this.opt_contextmenu.TabIndex = 10;
			this.opt_contextmenu.Text = "Context menu";
			this.opt_contextmenu.UseVisualStyleBackColor = true;
			this.opt_contextmenu.CheckedChanged += new System.EventHandler(this.Opt_contextmenuCheckedChanged);
			// 
			// opt_associate
			// 
			this.opt_associate.Location = new System.Drawing.Point(6, 61);
			this.opt_associate.Name = "opt_associate";
			this.opt_associate.Size = new System.Drawing.Size(307, 24);
			this.opt_associate.TabIndex = 9;
			this.opt_associate.Text = "Associate Icons";
			this.opt_associate.UseVisualStyleBackColor = true;
			this.opt_associate.CheckedChanged += new System.EventHandler(this.Opt_associateCheckedChanged);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.lbl_changeinterface);
			this.HeaderPanel.Controls.Add(this.HeaderRightPanel);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(3, 18);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(354, 27);
			this.HeaderPanel.TabIndex = 8;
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
			this.bBack.TabIndex = 8;
			this.bBack.Text = "Back";
			this.bBack.UseVisualStyleBackColor = true;
			this.bBack.Click += new System.EventHandler(this.BBackClick);
			// 
			// ShellPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gShell);
			this.Name = "ShellPanel";
			this.Size = new System.Drawing.Size(360, 220);
			this.gShell.ResumeLayout(false);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderRightPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
