namespace qzLite.Controls
{
	partial class FilePicker : FilePickerAbstract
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilePicker));
			this.FileList = new ExplorerControls.ExpList();
			this.expListColumn1 = new ExplorerControls.ExpListColumn();
			this.TreeCombo = new ExplorerControls.ExpCombo();
			this.TopPanel = new System.Windows.Forms.Panel();
			this.bUp = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.TopPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// FileList
			// 
			this.FileList.AllowColumnReorder = true;
			this.FileList.Columns.AddRange(new ExplorerControls.ExpListColumn[] {
			this.expListColumn1});
			this.FileList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FileList.ExplorerCombo = this.TreeCombo;
			this.FileList.LabelEdit = true;
			this.FileList.Location = new System.Drawing.Point(5, 5);
			this.FileList.Name = "FileList";
			this.FileList.ShowItemToolTips = true;
			this.FileList.Size = new System.Drawing.Size(204, 219);
			this.FileList.TabIndex = 7;
			this.FileList.UseCompatibleStateImageBehavior = false;
			this.FileList.ViewStyle = ExplorerControls.ExpListView.Detail;
			// 
			// expListColumn1
			// 
			this.expListColumn1.ColumnType = ExplorerControls.ExpListColumnType.Name;
			this.expListColumn1.ExpList = this.FileList;
			this.expListColumn1.Text = "Name";
			this.expListColumn1.Width = 200;
			// 
			// TreeCombo
			// 
			this.TreeCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TreeCombo.DropDownWidth = 291;
			this.TreeCombo.FormattingEnabled = true;
			this.TreeCombo.Location = new System.Drawing.Point(5, 5);
			this.TreeCombo.Name = "TreeCombo";
			this.TreeCombo.Size = new System.Drawing.Size(174, 23);
			this.TreeCombo.TabIndex = 12;
			this.TreeCombo.TextChanged += new System.EventHandler(this.TreeComboTextChanged);
			// 
			// TopPanel
			// 
			this.TopPanel.Controls.Add(this.TreeCombo);
			this.TopPanel.Controls.Add(this.bUp);
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPanel.Location = new System.Drawing.Point(0, 0);
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Padding = new System.Windows.Forms.Padding(5);
			this.TopPanel.Size = new System.Drawing.Size(214, 37);
			this.TopPanel.TabIndex = 8;
			this.TopPanel.Resize += new System.EventHandler(this.TopPanelResize);
			// 
			// bUp
			// 
			this.bUp.Dock = System.Windows.Forms.DockStyle.Right;
			this.bUp.Image = ((System.Drawing.Image)(resources.GetObject("bUp.Image")));
			this.bUp.Location = new System.Drawing.Point(179, 5);
			this.bUp.Name = "bUp";
			this.bUp.Size = new System.Drawing.Size(30, 27);
			this.bUp.TabIndex = 11;
			this.bUp.UseVisualStyleBackColor = true;
			this.bUp.Click += new System.EventHandler(this.BUpClick);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.FileList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 37);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(5);
			this.panel2.Size = new System.Drawing.Size(214, 229);
			this.panel2.TabIndex = 9;
			// 
			// FilePicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.TopPanel);
			this.Name = "FilePicker";
			this.Size = new System.Drawing.Size(214, 266);
			this.TopPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Panel panel2;
		private ExplorerControls.ExpList FileList;
		private ExplorerControls.ExpListColumn expListColumn1;
		private System.Windows.Forms.Button bUp;
		private System.Windows.Forms.Panel TopPanel;
		private ExplorerControls.ExpCombo TreeCombo;
	}
}
