/*
 * Lets the user pick the UI translation from a drop-down list, shows the chosen translation's
 * details in a property grid, and saves the choice to CoreFormQZL.form.Translation when Apply is
 * clicked. Item 0 of the list is the built-in default, and item i+1 corresponds to transList[i],
 * so every lookup subtracts one.
 */
using System;
using qzLite.Components;
using System.Collections.Generic;
using System.Windows.Forms;

namespace qzLite.Controls
{
	/// <summary>
	/// Description of TranslationPanel.
	/// </summary>
	public class TranslationPanel : UserControl
	{
		/// <summary>
		/// This list stays null until LoadPanel fills it from Translator.TranslationList.
		/// </summary>
		List<TranslationInfo> transList =  null;
		
		#region Designer Code
		System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel HeaderRightPanel;
		private System.Windows.Forms.Button bBack;
		private System.Windows.Forms.Panel HeaderPanel;
		private System.Windows.Forms.GroupBox gLanguage;
		private System.Windows.Forms.Button bApply;
		private System.Windows.Forms.Panel TopRightPanel;
		private System.Windows.Forms.Panel TopLeftPanel;
		private System.Windows.Forms.Panel TopPanel;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.Label lbl_picktranslation;
		private System.Windows.Forms.ComboBox optTranslation;
		#endregion
		
		public TranslationPanel()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		public void LoadPanel()
		{
			optTranslation.Items.Clear();
			optTranslation.Items.Add("<Default>");
			
			transList = Translator.TranslationList();
			foreach(TranslationInfo info in transList)
			{
				optTranslation.Items.Add(info.Language);
			}
			// Index 0 (the default) is chosen first. The loop then moves the selection to the
			// entry whose filename matches the current setting, and the last match wins. For
			// example, if the second of two translations matches, SelectedIndex becomes 2. Each
			// assignment raises SelectedIndexChanged, which refreshes the grid and the Apply
			// button.
			optTranslation.SelectedIndex = 0;
			for(int i=0;i<transList.Count;i++)
			{
				TranslationInfo info = transList[i];
				if (info.filename == CoreFormQZL.form.Translation)
				{
					optTranslation.SelectedIndex = i+1;
				}
			}
		}

		void TranslationPanelLoad(object sender, EventArgs e)
		{
		}
		void OptTranslationSelectedIndexChanged(object sender, EventArgs e)
		{
			if (optTranslation.SelectedIndex != 0)
			{
				propertyGrid1.SelectedObject = transList[optTranslation.SelectedIndex-1];
			}
			else
			{
				// The default entry has no file in transList, so a TranslationInfo describing the
				// base English language is built on each selection.
				propertyGrid1.SelectedObject = new TranslationInfo("NorvaVia", "author.at.archiver.dot.example", "http://www.archiver.example",
				                  							   CoreFormQZL.Version, "English", "Base Language", "");
			}
			TranslationInfo info = (TranslationInfo)propertyGrid1.SelectedObject;
			// Apply is enabled only when the shown entry's filename differs from the saved
			// setting, so choosing the current translation again leaves it greyed out.
			bApply.Enabled = (info.filename != CoreFormQZL.form.Translation);				                  							   
		}
		void GLanguageSizeChanged(object sender, EventArgs e)
		{
			// Gives the property grid the space below the header and top rows, minus a 5-pixel
			// margin. At the designed height of 220 this is 220 - 29 - 27 - 5 = 159.
			BottomPanel.Height = gLanguage.Height-TopPanel.Height-HeaderPanel.Height-5;
		}

		void BBackClick(object sender, EventArgs e)
		{
			this.SendToBack();
		}
		
		
		void BApplyClick(object sender, EventArgs e)
		{
			if (optTranslation.SelectedIndex != 0)
			{
				CoreFormQZL.form.Translation = transList[optTranslation.SelectedIndex-1].filename;
			}
			else
			{
				// An empty string stores the built-in default, matching item 0 of the list.
				CoreFormQZL.form.Translation = "";
			}
			bApply.Enabled = false;
		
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
			this.gLanguage = new System.Windows.Forms.GroupBox();
			this.TopPanel = new System.Windows.Forms.Panel();
			this.TopLeftPanel = new System.Windows.Forms.Panel();
			this.optTranslation = new System.Windows.Forms.ComboBox();
			this.TopRightPanel = new System.Windows.Forms.Panel();
			this.bApply = new System.Windows.Forms.Button();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.lbl_picktranslation = new System.Windows.Forms.Label();
			this.HeaderRightPanel = new System.Windows.Forms.Panel();
			this.bBack = new System.Windows.Forms.Button();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.gLanguage.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.TopLeftPanel.SuspendLayout();
			this.TopRightPanel.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.HeaderRightPanel.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// gLanguage
			// 
			this.gLanguage.Controls.Add(this.TopPanel);
			this.gLanguage.Controls.Add(this.HeaderPanel);
			this.gLanguage.Controls.Add(this.BottomPanel);
			this.gLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gLanguage.Location = new System.Drawing.Point(0, 0);
			this.gLanguage.Name = "gLanguage";
			this.gLanguage.Size = new System.Drawing.Size(360, 220);
			this.gLanguage.TabIndex = 0;
			this.gLanguage.TabStop = false;
			this.gLanguage.Text = "Settings - Language";
			this.gLanguage.SizeChanged += new System.EventHandler(this.GLanguageSizeChanged);
			// 
			// TopPanel
			// 
			this.TopPanel.Controls.Add(this.TopLeftPanel);
			this.TopPanel.Controls.Add(this.TopRightPanel);
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPanel.Location = new System.Drawing.Point(3, 45);
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Size = new System.Drawing.Size(354, 29);
			this.TopPanel.TabIndex = 6;
			// 
			// TopLeftPanel
			// 
			this.TopLeftPanel.Controls.Add(this.optTranslation);
			this.TopLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TopLeftPanel.Location = new System.Drawing.Point(0, 0);
			this.TopLeftPanel.Name = "TopLeftPanel";
			this.TopLeftPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.TopLeftPanel.Size = new System.Drawing.Size(266, 29);
			this.TopLeftPanel.TabIndex = 4;
			// 
			// optTranslation
			// 
			this.optTranslation.Dock = System.Windows.Forms.DockStyle.Top;
			this.optTranslation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.optTranslation.FormattingEnabled = true;
			this.optTranslation.Location = new System.Drawing.Point(0, 5);
			this.optTranslation.Name = "optTranslation";
			this.optTranslation.Size = new System.Drawing.Size(266, 20);
			this.optTranslation.TabIndex = 8;
			this.optTranslation.SelectedIndexChanged += new System.EventHandler(this.OptTranslationSelectedIndexChanged);
			// 
			// TopRightPanel
			// 
			this.TopRightPanel.Controls.Add(this.bApply);
			this.TopRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.TopRightPanel.Location = new System.Drawing.Point(266, 0);
			this.TopRightPanel.Name = "TopRightPanel";
			this.TopRightPanel.Padding = new System.Windows.Forms.Padding(3);
			this.TopRightPanel.Size = new System.Drawing.Size(88, 29);
			this.TopRightPanel.TabIndex = 3;
			// 
			// bApply
			// 
			this.bApply.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bApply.Enabled = false;
			this.bApply.Location = new System.Drawing.Point(3, 3);
			this.bApply.Name = "bApply";
			this.bApply.Size = new System.Drawing.Size(82, 23);
			this.bApply.TabIndex = 6;
			this.bApply.Text = "Apply";
			this.bApply.UseVisualStyleBackColor = true;
			this.bApply.Click += new System.EventHandler(this.BApplyClick);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.lbl_picktranslation);
			this.HeaderPanel.Controls.Add(this.HeaderRightPanel);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(3, 18);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(354, 27);
			this.HeaderPanel.TabIndex = 4;
			// 
			// lbl_picktranslation
			// 
			this.lbl_picktranslation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_picktranslation.Location = new System.Drawing.Point(0, 0);
			this.lbl_picktranslation.Name = "lbl_picktranslation";
			this.lbl_picktranslation.Size = new System.Drawing.Size(241, 27);
			this.lbl_picktranslation.TabIndex = 2;
			this.lbl_picktranslation.Text = "Pick a translation : ";
			this.lbl_picktranslation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// HeaderRightPanel
			// 
			this.HeaderRightPanel.Controls.Add(this.bBack);
			this.HeaderRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.HeaderRightPanel.Location = new System.Drawing.Point(241, 0);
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
			this.bBack.TabIndex = 2;
			this.bBack.Text = "Back";
			this.bBack.UseVisualStyleBackColor = true;
			this.bBack.Click += new System.EventHandler(this.BBackClick);
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.propertyGrid1);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(3, 124);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(354, 93);
			this.BottomPanel.TabIndex = 2;
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.HelpVisible = false;
			this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(354, 93);
			this.propertyGrid1.TabIndex = 3;
			this.propertyGrid1.Tag = "0";
			this.propertyGrid1.ToolbarVisible = false;
			// 
			// TranslationPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gLanguage);
			this.Name = "TranslationPanel";
			this.Size = new System.Drawing.Size(360, 220);
			this.Load += new System.EventHandler(this.TranslationPanelLoad);
			this.gLanguage.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.TopLeftPanel.ResumeLayout(false);
			this.TopRightPanel.ResumeLayout(false);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderRightPanel.ResumeLayout(false);
			this.BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
